/* Stand-in for a licence client library: there is no licence server, so every request and
 * confirmation is refused, no module has node limits, and released licences were never held. */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include "lic_scramble.h"

/* Room the caller's StringBuilder buffers have (256 characters, with the terminating zero). */
#define LIC_MSG_SIZE 256

/* Always refused: the result is the scramble of rndNum plus LIC_REFUSED (minus it when that would
 * pass INT32_MAX), so after the caller subtracts Lic_ErrorCode(rndNum) it gets LIC_REFUSED or
 * -LIC_REFUSED, never the success value 0, and the subtraction never overflows. */
int32_t RequestLicenseWin(int32_t rndNum, const char *moduleName, const char *subModuleName,
                          int32_t versionMajor, int32_t versionMinor, int32_t maxNode1,
                          int32_t maxNode2, const char *maxNode3, const char *maxNode4,
                          int32_t startTimer)
{
    int32_t offset = (int32_t)lic_scramble(rndNum);
    return offset > INT32_MAX - LIC_REFUSED ? offset - LIC_REFUSED : offset + LIC_REFUSED;
}

/* No licence is held, so confirming them fails. */
int32_t ConfirmAllLicensesWin(void)
{
    return LIC_REFUSED;
}

void ReleaseLicenseWin(const char *moduleName, const char *subModuleName)
{
}

void ReleaseAllLicensesWin(void)
{
}

int32_t GetErrMsg(int32_t errNum, char *errMsg)
{
    if (errMsg == NULL)
        return errNum;
    if (errNum == 0)
        snprintf(errMsg, LIC_MSG_SIZE, "No error");
    else if (errNum == LIC_REFUSED)
        snprintf(errMsg, LIC_MSG_SIZE, "No licence server: licence refused");
    else
        snprintf(errMsg, LIC_MSG_SIZE, "No licence server: licence refused (error %d)", (int)errNum);
    return 0;
}

/* No module is licensed, so every limit is 0. */
int32_t GetMaxNodesByModuleName(const char *moduleName, int64_t *maxNode1, int64_t *maxNode2,
                                char *maxNode3, char *maxNode4)
{
    if (maxNode1 != NULL)
        *maxNode1 = 0;
    if (maxNode2 != NULL)
        *maxNode2 = 0;
    if (maxNode3 != NULL)
        strcpy(maxNode3, "0");
    if (maxNode4 != NULL)
        strcpy(maxNode4, "0");
    return LIC_REFUSED;
}

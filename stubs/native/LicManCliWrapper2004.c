/* Stand-in for a licence client library: there is no licence server, so every request and
 * confirmation is refused, and released licences were never held. */
#include <stdint.h>
#include "lic_scramble.h"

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

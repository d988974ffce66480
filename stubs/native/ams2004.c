/* Stand-in for a licence helper library: Lic_ErrorCode gives the scramble of a random number,
 * which the caller subtracts from the licence request's result. */
#include <stdint.h>
#include "lic_scramble.h"

int32_t Lic_ErrorCode(int32_t x)
{
    return (int32_t)lic_scramble(x);
}

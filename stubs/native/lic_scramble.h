/* Stand-in for a licence library pair: the number scramble shared by both libraries.
 * RequestLicenseWin returns its status offset by the scramble of the caller's random number, and
 * the caller subtracts Lic_ErrorCode(rnd) to get the status back. The scramble is computed
 * unsigned (wrapping) and read as a 32-bit int. */
#ifndef LIC_SCRAMBLE_H
#define LIC_SCRAMBLE_H

#include <stdint.h>

/* The only status this licence server ever reports: no licence. Success would be 0. */
#define LIC_REFUSED 1

static uint32_t lic_scramble(int32_t x)
{
    uint32_t v = (uint32_t)x;
    v ^= v >> 16;
    v *= 0x7feb352dU;
    v ^= v >> 15;
    v *= 0x846ca68bU;
    v ^= v >> 16;
    return v;
}

#endif

/* Stand-in for WlkxReader.dll (.wlkx reader): ReadModelFile only, reading the text format of model.h. */
#include "model.h"
#include <stdlib.h>

API Scene *ReadModelFile(const uint16_t *pInput, const void *drp, void *progress, void *bCancel)
{
    char *path = w2a(pInput);
    Scene *s = model_read(path);
    free(path);
    return s;
}

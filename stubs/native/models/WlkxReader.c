/* Stand-in for WlkxReader.dll (.wlkx reader): ReadModelFile only, reading the text format of model.h. */
#include "model.h"

API Scene *ReadModelFile(const uint16_t *pInput, const void *drp, void *progress, void *bCancel)
{
    return model_read_w(pInput);
}

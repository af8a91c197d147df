/* Stand-in for WlmReader.dll (.wlk reader): ReadWlmModelFile only, reading the text format of model.h. */
#include "model.h"

API Scene *ReadWlmModelFile(const uint16_t *pInput, const void *drp, void *progress, void *bCancel)
{
    return model_read_w(pInput);
}

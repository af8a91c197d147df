/* Stand-in for StreamFormat.dll (.msv reader): CVT_MSV_ReadFileToScene only, reading the text format of model.h
   (there is no geometry, so the JSON config is not needed). */
#include "model.h"

API Scene *CVT_MSV_ReadFileToScene(const char *u8Fn, const char *jsonCfg, int *outErrorCode)
{
    return model_read(u8Fn);
}

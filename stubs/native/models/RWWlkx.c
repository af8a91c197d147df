/* Stand-in for RWWlkx.dll (model read/write), only the entry points RWWlkxCS's example calls: CreateModel, DestroyModel,
   SetModelRoot, GetModelRoot, CreateNode, SetNodeGuid, AddChildNode, AddProperty2Node2, Write2Wlkx, ReadFromWlkx,
   GetChildCnt, GetChildNode, GetNodeName, GetNodeGuid, GetNodePropertyGroupNum, GetNodePropertyGroup,
   GetPropertyGroupName, GetPropertyNum, GetPropertyGroupKeyValue. Strings are UTF-16; files use the format of model.h. */
#include "model.h"
#include <stdlib.h>
#include <string.h>

API Scene *CreateModel(void)
{
    return calloc(1, sizeof(Scene));
}

API void DestroyModel(Scene *model)
{
    scene_free(model);
}

API void SetModelRoot(Scene *model, Node *root)
{
    model->root = root;
}

API Node *GetModelRoot(Scene *model)
{
    return model->root;
}

API Node *CreateNode(uint32_t id, const uint16_t *name, int nt)
{
    Node *n = node_new();
    str_w(&n->name, name);
    return n;
}

API void SetNodeGuid(Node *node, const uint16_t *guid)
{
    str_free(&node->guid);
    str_w(&node->guid, guid);
}

API void AddChildNode(Node *parent, Node *child)
{
    node_add(parent, child);
}

/* Adds the pair to the node's group of that name, made when the node has none. */
API Group *AddProperty2Node2(Node *node, const uint16_t *grpName, const uint16_t *key, const uint16_t *value)
{
    Str name, k, v;
    Group *g = NULL;
    str_w(&name, grpName);
    for (unsigned i = 0; i < node->ngrp && !g; i++)
        if (!strcmp(node->grp[i]->name.a, name.a)) g = node->grp[i];
    if (g) str_free(&name);
    else g = node_group(node, name);
    str_w(&k, key);
    str_w(&v, value);
    group_add(g, k, v);
    return g;
}

API int Write2Wlkx(Scene *model, const uint16_t *fileName, const void *wwp)
{
    char *path = w2a(fileName);
    int ok = model_write(model, path);
    free(path);
    return ok;
}

API Scene *ReadFromWlkx(const uint16_t *fileName, const void *para)
{
    return model_read_w(fileName);
}

API uint32_t GetChildCnt(Node *node)
{
    return node->nkid;
}

API Node *GetChildNode(Node *node, uint32_t index)
{
    return index < node->nkid ? node->kid[index] : NULL;
}

API const uint16_t *GetNodeName(Node *node)
{
    return node->name.w;
}

API const uint16_t *GetNodeGuid(Node *node)
{
    return node->guid.w;
}

API int GetNodePropertyGroupNum(Node *node)
{
    return node->ngrp;
}

API Group *GetNodePropertyGroup(Node *node, int index)
{
    return index >= 0 && (unsigned)index < node->ngrp ? node->grp[index] : NULL;
}

API const uint16_t *GetPropertyGroupName(Group *pg)
{
    return pg->name.w;
}

API uint32_t GetPropertyNum(Group *pg)
{
    return pg->n;
}

API void GetPropertyGroupKeyValue(Group *pg, uint32_t index, const uint16_t **pKey, const uint16_t **pValue)
{
    *pKey = index < pg->n ? pg->kv[index].key.w : NULL;
    *pValue = index < pg->n ? pg->kv[index].val.w : NULL;
}

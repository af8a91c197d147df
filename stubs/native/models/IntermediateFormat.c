/* Stand-in for IntermediateFormat.dll (the native scene library), only the entry points eZReportor reaches through IntermediateFormat:
   If_Init, If_DestroyScene, If_RegenSceneGuid, If_GetSceneRoot, If_GetNodeCount, If_GetChildCount, If_GetChildNode,
   If_GetNodeName, If_GetNodeGuid, If_GetNodePropertyGroupCount, If_GetNodePropertyGroup, If_GetPropertyGroupName,
   If_GetPropertyGroupKeyValueCount, If_GetPropertyGroupKeyValue. Strings are UTF-8; the getters only read. */
#include "model.h"
#include <stdbool.h>

API bool If_Init(void)
{
    return true;
}

API void If_DestroyScene(Scene *scene)
{
    scene_free(scene);
}

static void regen(Node *n, bool force)
{
    if (force || !n->guid.a || !n->guid.a[0]) guid_new(&n->guid);
    for (unsigned i = 0; i < n->nkid; i++) regen(n->kid[i], force);
}

API void If_RegenSceneGuid(Scene *scene, bool bForce)
{
    if (scene->root) regen(scene->root, bForce);
}

API Node *If_GetSceneRoot(Scene *scene)
{
    return scene->root;
}

API uint32_t If_GetNodeCount(Node *node)
{
    uint32_t n = 1;
    for (unsigned i = 0; i < node->nkid; i++) n += If_GetNodeCount(node->kid[i]);
    return n;
}

API uint32_t If_GetChildCount(Node *node)
{
    return node->nkid;
}

API Node *If_GetChildNode(Node *node, uint32_t index)
{
    return index < node->nkid ? node->kid[index] : NULL;
}

API const char *If_GetNodeName(Node *node)
{
    return node->name.a;
}

API const char *If_GetNodeGuid(Node *node)
{
    return node->guid.a;
}

API uint32_t If_GetNodePropertyGroupCount(Node *node)
{
    return node->ngrp;
}

API Group *If_GetNodePropertyGroup(Node *node, uint32_t index)
{
    return index < node->ngrp ? node->grp[index] : NULL;
}

API const char *If_GetPropertyGroupName(Group *pg)
{
    return pg->name.a;
}

API int32_t If_GetPropertyGroupKeyValueCount(Group *pg)
{
    return pg->n;
}

API void If_GetPropertyGroupKeyValue(Group *pg, int32_t index, const char **key, const char **value)
{
    *key = index >= 0 && index < pg->n ? pg->kv[index].key.a : NULL;
    *value = index >= 0 && index < pg->n ? pg->kv[index].val.a : NULL;
}

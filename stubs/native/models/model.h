/* Stand-in core shared by the model libraries' stand-ins (IntermediateFormat, WlkxReader, WlmReader,
   StreamFormat, RWWlkx): a node tree kept in memory and read/written as the plain text format below.

   File format (same under .wlkx, .wlk and .msv), UTF-8, one record per line, fields split by one tab:
     MODELTEXT 1                 first line
     node <name> <guid>          opens a node: the first is the root, later ones are children of the open node;
                                 an empty guid field means none
     group <name>                starts a property group (name not empty) on the open node
     prop <key> [<value>]        adds a pair (key not empty) to the last group; no value field means no value
     end                         closes the open node
   Leading spaces (indentation) and blank lines are skipped. In fields \\ \t \n \r stand for a backslash,
   tab, line feed and carriage return. Anything else (one root, every node closed) is malformed. */
#ifndef MODEL_H
#define MODEL_H
#include <stdint.h>
#include <stddef.h>

#define API __attribute__((visibility("default")))

/* One text held as UTF-8 (a) and UTF-16 (w), both zero-ended; a == NULL means no text. */
typedef struct { char *a; uint16_t *w; } Str;
typedef struct { Str key, val; } Kv;
typedef struct { Str name; Kv *kv; unsigned n, cap; } Group;
typedef struct Node {
    Str name, guid;
    struct Node **kid; unsigned nkid, capkid;
    Group **grp; unsigned ngrp, capgrp;
} Node;
typedef struct { Node *root; } Scene;

int str_a(Str *s, const char *a, size_t n);   /* 0 on bad UTF-8 or a zero byte */
void str_w(Str *s, const uint16_t *w);         /* w may be NULL */
void str_free(Str *s);
char *w2a(const uint16_t *w);                  /* malloc'd UTF-8 of a UTF-16 text */

Node *node_new(void);
void node_free(Node *n);
void node_add(Node *parent, Node *child);
Group *node_group(Node *n, Str name);          /* adds a group, taking name */
void group_add(Group *g, Str key, Str val);    /* takes key and val */
void guid_new(Str *s);                         /* replaces s with a new random GUID */

Scene *model_read(const char *path);           /* NULL when unreadable or malformed */
Scene *model_read_w(const uint16_t *path);     /* the same, path in UTF-16 */
int model_write(const Scene *s, const char *path);
void scene_free(Scene *s);

#endif

/* Stand-in core for the model libraries' stand-ins: node tree, UTF-8/UTF-16 texts, the text file format (model.h). */
#include "model.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/random.h>

static void *grow(void *p, unsigned *cap, unsigned n, size_t size)
{
    if (n < *cap) return p;
    *cap = *cap ? *cap * 2 : 4;
    return realloc(p, *cap * size);
}

int str_a(Str *s, const char *a, size_t n)
{
    const unsigned char *p = (const unsigned char *)a, *e = p + n;
    uint16_t *w = malloc((n + 1) * sizeof *w), *o = w;
    while (p < e) {
        uint32_t c = *p++;
        int more = c < 0x80 ? 0 : (c & 0xE0) == 0xC0 ? 1 : (c & 0xF0) == 0xE0 ? 2 : (c & 0xF8) == 0xF0 ? 3 : -1;
        if (more < 0 || e - p < more) { free(w); return 0; }
        if (more) c &= 0x3F >> more;
        for (int i = 0; i < more; i++, p++) {
            if ((*p & 0xC0) != 0x80) { free(w); return 0; }
            c = (c << 6) | (*p & 0x3F);
        }
        if (c == 0 || c > 0x10FFFF || (c >= 0xD800 && c < 0xE000) || (more == 1 && c < 0x80) || (more == 2 && c < 0x800) || (more == 3 && c < 0x10000)) {
            free(w); return 0;
        }
        if (c >= 0x10000) { c -= 0x10000; *o++ = 0xD800 | (c >> 10); *o++ = 0xDC00 | (c & 0x3FF); }
        else *o++ = c;
    }
    *o = 0;
    s->w = w;
    s->a = malloc(n + 1);
    memcpy(s->a, a, n);
    s->a[n] = 0;
    return 1;
}

char *w2a(const uint16_t *w)
{
    size_t n = 0;
    while (w[n]) n++;
    char *a = malloc(n * 3 + 1), *o = a;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = w[i];
        if (c >= 0xD800 && c < 0xDC00 && w[i + 1] >= 0xDC00 && w[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (w[++i] - 0xDC00);
        if (c < 0x80) *o++ = c;
        else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
        else { *o++ = 0xF0 | c >> 18; *o++ = 0x80 | (c >> 12 & 0x3F); *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
    }
    *o = 0;
    return a;
}

void str_w(Str *s, const uint16_t *w)
{
    s->a = NULL;
    s->w = NULL;
    if (!w) return;
    char *a = w2a(w);
    str_a(s, a, strlen(a));
    free(a);
}

void str_free(Str *s)
{
    free(s->a);
    free(s->w);
    s->a = NULL;
    s->w = NULL;
}

Node *node_new(void)
{
    return calloc(1, sizeof(Node));
}

void node_free(Node *n)
{
    if (!n) return;
    for (unsigned i = 0; i < n->nkid; i++) node_free(n->kid[i]);
    for (unsigned i = 0; i < n->ngrp; i++) {
        Group *g = n->grp[i];
        for (unsigned j = 0; j < g->n; j++) { str_free(&g->kv[j].key); str_free(&g->kv[j].val); }
        str_free(&g->name);
        free(g->kv);
        free(g);
    }
    str_free(&n->name);
    str_free(&n->guid);
    free(n->kid);
    free(n->grp);
    free(n);
}

void node_add(Node *parent, Node *child)
{
    parent->kid = grow(parent->kid, &parent->capkid, parent->nkid, sizeof *parent->kid);
    parent->kid[parent->nkid++] = child;
}

Group *node_group(Node *n, Str name)
{
    Group *g = calloc(1, sizeof *g);
    g->name = name;
    n->grp = grow(n->grp, &n->capgrp, n->ngrp, sizeof *n->grp);
    n->grp[n->ngrp++] = g;
    return g;
}

void group_add(Group *g, Str key, Str val)
{
    g->kv = grow(g->kv, &g->cap, g->n, sizeof *g->kv);
    g->kv[g->n].key = key;
    g->kv[g->n++].val = val;
}

void guid_new(Str *s)
{
    unsigned char b[16];
    char t[37];
    getrandom(b, sizeof b, 0);
    b[6] = (b[6] & 0x0F) | 0x40;
    b[8] = (b[8] & 0x3F) | 0x80;
    snprintf(t, sizeof t, "%02x%02x%02x%02x-%02x%02x-%02x%02x-%02x%02x-%02x%02x%02x%02x%02x%02x",
             b[0], b[1], b[2], b[3], b[4], b[5], b[6], b[7], b[8], b[9], b[10], b[11], b[12], b[13], b[14], b[15]);
    str_free(s);
    str_a(s, t, 36);
}

void scene_free(Scene *s)
{
    if (!s) return;
    node_free(s->root);
    free(s);
}

/* Unescapes field f (length n) in place into s; 0 on a bad escape or bad UTF-8. */
static int field(Str *s, char *f, size_t n)
{
    size_t o = 0;
    for (size_t i = 0; i < n; i++) {
        char c = f[i];
        if (c == '\\') {
            c = ++i < n ? f[i] : 0;
            if (c == 't') c = '\t';
            else if (c == 'n') c = '\n';
            else if (c == 'r') c = '\r';
            else if (c != '\\') return 0;
        }
        f[o++] = c;
    }
    return str_a(s, f, o);
}

Scene *model_read(const char *path)
{
    FILE *fp = path ? fopen(path, "rb") : NULL;
    if (!fp) return NULL;
    size_t len = 0, cap = 4096;
    char *buf = malloc(cap + 1);
    for (size_t r; (r = fread(buf + len, 1, cap - len, fp)) > 0;) {
        len += r;
        if (len == cap) buf = realloc(buf, (cap *= 2) + 1);
    }
    fclose(fp);
    buf[len] = 0;

    static const char magic[] = "MODELTEXT 1";
    Node *root = NULL, **stack = NULL;
    unsigned depth = 0, capstack = 0;
    Group *grp = NULL;
    int ok = 0, first = 1;
    char *line = buf, *end = buf + len;
    while (line < end) {
        char *nl = memchr(line, '\n', end - line), *le = nl ? nl : end;
        if (le > line && le[-1] == '\r') le--;
        if (first) {
            first = 0;
            if ((size_t)(le - line) != sizeof magic - 1 || memcmp(line, magic, sizeof magic - 1)) goto done;
        } else {
            while (line < le && *line == ' ') line++;
            char *f[3];
            size_t fn[3];
            int nf = 0;
            for (char *p = line; line < le && nf < 3; nf++) {
                char *t = memchr(p, '\t', le - p);
                f[nf] = p;
                fn[nf] = (t ? t : le) - p;
                if (!t) { nf++; break; }
                p = t + 1;
                if (nf == 2) goto done; /* a fourth field */
            }
            if (nf == 0) {
            } else if (fn[0] == 4 && !memcmp(f[0], "node", 4) && nf == 3) {
                if (!depth && root) goto done;
                Node *n = node_new();
                if (!field(&n->name, f[1], fn[1]) || (fn[2] && !field(&n->guid, f[2], fn[2]))) { node_free(n); goto done; }
                if (depth) node_add(stack[depth - 1], n);
                else root = n;
                stack = grow(stack, &capstack, depth, sizeof *stack);
                stack[depth++] = n;
                grp = NULL;
            } else if (fn[0] == 5 && !memcmp(f[0], "group", 5) && nf == 2 && depth && fn[1]) {
                Str name;
                if (!field(&name, f[1], fn[1])) goto done;
                grp = node_group(stack[depth - 1], name);
            } else if (fn[0] == 4 && !memcmp(f[0], "prop", 4) && nf >= 2 && grp && fn[1]) {
                Str k, v = { NULL, NULL };
                if (!field(&k, f[1], fn[1])) goto done;
                if (nf == 3 && !field(&v, f[2], fn[2])) { str_free(&k); goto done; }
                group_add(grp, k, v);
            } else if (fn[0] == 3 && !memcmp(f[0], "end", 3) && nf == 1 && depth) {
                depth--;
                grp = NULL;
            } else goto done;
        }
        line = nl ? nl + 1 : end;
    }
    ok = root && !depth;
done:
    free(buf);
    free(stack);
    if (!ok) { node_free(root); return NULL; }
    Scene *s = calloc(1, sizeof *s);
    s->root = root;
    return s;
}

Scene *model_read_w(const uint16_t *path)
{
    char *a = w2a(path);
    Scene *s = model_read(a);
    free(a);
    return s;
}

static void put(FILE *fp, const char *a)
{
    fputc('\t', fp);
    for (; *a; a++) {
        if (*a == '\\') fputs("\\\\", fp);
        else if (*a == '\t') fputs("\\t", fp);
        else if (*a == '\n') fputs("\\n", fp);
        else if (*a == '\r') fputs("\\r", fp);
        else fputc(*a, fp);
    }
}

static void write_node(FILE *fp, const Node *n, int depth)
{
    fprintf(fp, "%*snode", depth * 2, "");
    put(fp, n->name.a ? n->name.a : "");
    put(fp, n->guid.a ? n->guid.a : "");
    fputc('\n', fp);
    for (unsigned i = 0; i < n->ngrp; i++) {
        const Group *g = n->grp[i];
        fprintf(fp, "%*sgroup", depth * 2 + 2, "");
        put(fp, g->name.a ? g->name.a : "");
        fputc('\n', fp);
        for (unsigned j = 0; j < g->n; j++) {
            fprintf(fp, "%*sprop", depth * 2 + 4, "");
            put(fp, g->kv[j].key.a ? g->kv[j].key.a : "");
            if (g->kv[j].val.a) put(fp, g->kv[j].val.a);
            fputc('\n', fp);
        }
    }
    for (unsigned i = 0; i < n->nkid; i++) write_node(fp, n->kid[i], depth + 1);
    fprintf(fp, "%*send\n", depth * 2, "");
}

int model_write(const Scene *s, const char *path)
{
    FILE *fp = s && s->root && path ? fopen(path, "wb") : NULL;
    if (!fp) return 0;
    fputs("MODELTEXT 1\n", fp);
    write_node(fp, s->root, 0);
    return fclose(fp) == 0;
}

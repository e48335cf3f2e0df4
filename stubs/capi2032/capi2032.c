/*
 * Stand-in for capi2032.dll, the CAPI 2.0 driver DLL of an ISDN card. No card is here: this library
 * simulates one ISDN line with CAPI_STANDIN_CONTROLLERS controllers (default 1), two B channels each,
 * that routes calls between the applications registered on it. Built as libcapi2032.so, which Mono
 * loads for DllImport("capi2032.dll"); it has the functions that Interop/CapiNative.cs declares.
 * Wire format and codes: CAPI 2.0 (shared/capi-notes.md). Indications that the other side causes
 * arrive after a signalling delay of LINE_DELAY_MS, as on a real line.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAX_APPLS 32
#define MAX_CTRLS 8
#define MAX_PLCIS 64
#define MAX_BLOCKS 256
#define MAX_MSG 1024
#define LINE_DELAY_MS 200

#define REQ 0x80
#define CONF 0x81
#define IND 0x82

enum { DIALING = 1, OFFERED, CONNECTED, CLEARED };

typedef void (*signal_fn)(unsigned int applId, unsigned int param);

struct message {
	struct message *next;
	long long due;
	int appl;
	unsigned char data[MAX_MSG];
};

struct appl {
	int used;
	struct message *head, *tail, *current;
	uint32_t cipMask[MAX_CTRLS + 1];
	signal_fn signal;
	unsigned int param;
	int signalPending;
};

/* A PLCI; its one NCCI (number 1) is the B3 connection on it. */
struct plci {
	int used, appl, ctrl, peer, state, b3State;
};

struct block {
	int used, plci, handle;
	unsigned char *data;
};

struct out {
	unsigned char b[MAX_MSG];
	int n;
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t queued = PTHREAD_COND_INITIALIZER;
static pthread_cond_t lineWake = PTHREAD_COND_INITIALIZER;
static struct appl appls[MAX_APPLS + 1];
static struct plci plcis[MAX_PLCIS];
static struct block blocks[MAX_BLOCKS];
static struct message *pending, *pendingTail;
static int controllers, lineStarted, indNumber, blockHandle;

static int controllerCount(void)
{
	if (controllers == 0) {
		const char *setting = getenv("CAPI_STANDIN_CONTROLLERS");
		controllers = setting ? atoi(setting) : 1;
		if (controllers < 1)
			controllers = 1;
		if (controllers > MAX_CTRLS)
			controllers = MAX_CTRLS;
	}
	return controllers;
}

static long long nowMs(void)
{
	struct timespec now;
	clock_gettime(CLOCK_REALTIME, &now);
	return now.tv_sec * 1000LL + now.tv_nsec / 1000000;
}

static int r16(const unsigned char *m, int pos) { return m[pos] | (m[pos + 1] << 8); }
static uint32_t r32(const unsigned char *m, int pos) { return r16(m, pos) | ((uint32_t)r16(m, pos + 2) << 16); }
static void w8(struct out *o, int v) { if (o->n < MAX_MSG) o->b[o->n++] = (unsigned char)v; }
static void w16(struct out *o, int v) { w8(o, v); w8(o, v >> 8); }
static void w32(struct out *o, uint32_t v) { w16(o, v); w16(o, v >> 16); }

static void wstruct(struct out *o, const unsigned char *p, int len)
{
	if (len < 255)
		w8(o, len);
	else {
		w8(o, 255);
		w16(o, len);
	}
	for (int i = 0; i < len; i++)
		w8(o, p[i]);
}

/* Reads the struct at *pos: its length, with *p at its bytes; -1 when it leaves the message. */
static int rstruct(const unsigned char *m, int len, int *pos, const unsigned char **p)
{
	if (*pos >= len)
		return -1;
	int size = m[*pos], head = 1;
	if (size == 255) {
		if (*pos + 3 > len)
			return -1;
		size = r16(m, *pos + 1);
		head = 3;
	}
	if (*pos + head + size > len)
		return -1;
	*p = m + *pos + head;
	*pos += head + size;
	return size;
}

static void start(struct out *o, int command, int sub, int number, uint32_t address)
{
	o->n = 0;
	w16(o, 0);
	w16(o, 0);
	w8(o, command);
	w8(o, sub);
	w16(o, number);
	w32(o, address);
}

/* Hands a message to its application's queue. */
static void enqueue(struct message *m)
{
	struct appl *a = &appls[m->appl];
	if (a->tail)
		a->tail->next = m;
	else
		a->head = m;
	a->tail = m;
	a->signalPending = 1;
}

static void deliver(int appl, struct out *o, int delayed)
{
	struct message *m = calloc(1, sizeof *m);
	o->b[0] = o->n & 0xFF;
	o->b[1] = o->n >> 8;
	o->b[2] = appl & 0xFF;
	o->b[3] = appl >> 8;
	memcpy(m->data, o->b, o->n);
	m->appl = appl;
	if (delayed) {
		m->due = nowMs() + LINE_DELAY_MS;
		if (pendingTail)
			pendingTail->next = m;
		else
			pending = m;
		pendingTail = m;
		pthread_cond_signal(&lineWake);
		return;
	}
	enqueue(m);
	pthread_cond_broadcast(&queued);
}

static void notifySignals(void)
{
	for (int i = 1; i <= MAX_APPLS; i++) {
		pthread_mutex_lock(&lock);
		signal_fn signal = appls[i].signalPending ? appls[i].signal : NULL;
		unsigned int param = appls[i].param;
		appls[i].signalPending = 0;
		pthread_mutex_unlock(&lock);
		if (signal)
			signal(i, param);
	}
}

/* The line: hands the delayed indications to their applications when they are due. */
static void *lineThread(void *unused)
{
	(void)unused;
	for (;;) {
		pthread_mutex_lock(&lock);
		while (!pending)
			pthread_cond_wait(&lineWake, &lock);
		long long due = pending->due;
		if (due > nowMs()) {
			struct timespec until = { due / 1000, (due % 1000) * 1000000 };
			pthread_cond_timedwait(&lineWake, &lock, &until);
		}
		while (pending && pending->due <= nowMs()) {
			struct message *m = pending;
			pending = m->next;
			if (!pending)
				pendingTail = NULL;
			m->next = NULL;
			enqueue(m);
		}
		pthread_cond_broadcast(&queued);
		pthread_mutex_unlock(&lock);
		notifySignals();
	}
	return NULL;
}

static uint32_t plciId(int p) { return plcis[p].ctrl | ((p + 1) << 8); }
static uint32_t ncciId(int p) { return plciId(p) | (1u << 16); }

static int validController(uint32_t address)
{
	int ctrl = address & 0x7F;
	return ctrl >= 1 && ctrl <= controllerCount();
}

/* The PLCI of this application that the address names, or -1. */
static int findPlci(int appl, uint32_t address)
{
	int p = ((address >> 8) & 0xFF) - 1;
	if (p < 0 || p >= MAX_PLCIS || !plcis[p].used || plcis[p].appl != appl || plcis[p].ctrl != (int)(address & 0x7F))
		return -1;
	return p;
}

/* The PLCI whose NCCI the address names, when its B3 connection is in one of the states from..to. */
static int findNcci(int appl, uint32_t address, int from, int to)
{
	int p = findPlci(appl, address);
	if (p < 0 || (address >> 16) != 1 || plcis[p].b3State < from || plcis[p].b3State > to)
		return -1;
	return p;
}

static int newPlci(int appl, int ctrl, int state, int peer)
{
	for (int p = 0; p < MAX_PLCIS; p++)
		if (!plcis[p].used) {
			plcis[p] = (struct plci){ 1, appl, ctrl, peer, state, 0 };
			return p;
		}
	return -1;
}

static void freeBlocks(int p)
{
	for (int i = 0; i < MAX_BLOCKS; i++)
		if (blocks[i].used && blocks[i].plci == p) {
			free(blocks[i].data);
			blocks[i].used = 0;
		}
}

static void confirm(int appl, int command, int number, uint32_t address, int info)
{
	struct out o;
	start(&o, command, CONF, number, address);
	w16(&o, info);
	deliver(appl, &o, 0);
}

static void indicate(int p, int command, uint32_t address, const int *words, int wordCount, int structs)
{
	struct out o;
	start(&o, command, IND, indNumber++ & 0xFFFF, address);
	for (int i = 0; i < wordCount; i++)
		w16(&o, words[i]);
	for (int i = 0; i < structs; i++)
		w8(&o, 0);
	deliver(plcis[p].appl, &o, 1);
}

static void dropB3(int p, int reason)
{
	if (plcis[p].b3State >= 1 && plcis[p].b3State <= 3) {
		indicate(p, 0x84, ncciId(p), &reason, 1, 1);
		plcis[p].b3State = CLEARED;
	}
}

/* Clears a PLCI: its B3 connection, then DISCONNECT_IND with the reason; freed by DISCONNECT_RESP. */
static void drop(int p, int reason)
{
	if (plcis[p].state == CLEARED)
		return;
	dropB3(p, 0);
	indicate(p, 0x04, plciId(p), &reason, 1, 0);
	plcis[p].state = CLEARED;
}

static int hasOffers(int caller)
{
	for (int p = 0; p < MAX_PLCIS; p++)
		if (plcis[p].used && plcis[p].state == OFFERED && plcis[p].peer == caller)
			return 1;
	return 0;
}

/* Clears the call of PLCI p, whose own application learns it with ownReason, the other side with cause. */
static void clearCall(int p, int ownReason, int cause)
{
	int state = plcis[p].state, peer = plcis[p].peer;
	drop(p, ownReason);
	if (state == CONNECTED && peer >= 0)
		drop(peer, cause);
	else if (state == DIALING) {
		for (int q = 0; q < MAX_PLCIS; q++)
			if (plcis[q].used && plcis[q].state == OFFERED && plcis[q].peer == p)
				drop(q, cause);
	} else if (state == OFFERED && peer >= 0 && plcis[peer].state == DIALING && !hasOffers(peer))
		drop(peer, cause);
}

static void freePlci(int p)
{
	freeBlocks(p);
	plcis[p].used = 0;
	for (int q = 0; q < MAX_PLCIS; q++)
		if (plcis[q].peer == p)
			plcis[q].peer = -1;
}

static int rejectCause(int reject)
{
	static const int causes[] = { 0x3490, 0x3492, 0x3490, 0x3491, 0x34A2, 0x349D, 0x3486, 0x34D8, 0x349B };
	if ((reject & 0xFF00) == 0x3400)
		return reject;
	return reject < 9 ? causes[reject] : 0x3490;
}

static void connectRequest(int appl, const unsigned char *m, int len, int number, uint32_t address)
{
	int ctrl = address & 0x7F, cip = r16(m, 12), pos = 14;
	const unsigned char *called = NULL, *calling = NULL;
	int calledLength = rstruct(m, len, &pos, &called);
	int callingLength = rstruct(m, len, &pos, &calling);
	if (!validController(address)) {
		confirm(appl, 0x02, number, address, 0x2002);
		return;
	}
	if (calledLength < 0 || callingLength < 0) {
		confirm(appl, 0x02, number, address, 0x2007);
		return;
	}
	if (cip > 28) {
		confirm(appl, 0x02, number, address, 0x3009);
		return;
	}
	int p = newPlci(appl, ctrl, DIALING, -1);
	if (p < 0) {
		confirm(appl, 0x02, number, address, 0x2003);
		return;
	}
	confirm(appl, 0x02, number, plciId(p), 0);

	for (int a = 1; a <= MAX_APPLS; a++) {
		uint32_t mask = appls[a].cipMask[ctrl];
		if (!appls[a].used || !(mask & 1 || mask & (1u << cip)))
			continue;
		int q = newPlci(a, ctrl, OFFERED, p);
		if (q < 0)
			continue;
		struct out o;
		start(&o, 0x02, IND, indNumber++ & 0xFFFF, plciId(q));
		w16(&o, cip);
		wstruct(&o, called, calledLength);
		wstruct(&o, calling, callingLength);
		for (int i = 0; i < 7; i++)
			w8(&o, 0);
		deliver(a, &o, 1);
	}
	if (!hasOffers(p))
		drop(p, 0x3492);
}

static void connectResponse(int appl, const unsigned char *m, uint32_t address)
{
	int q = findPlci(appl, address);
	if (q < 0 || plcis[q].state != OFFERED)
		return;
	int reject = r16(m, 12), p = plcis[q].peer;
	if (reject != 0) {
		clearCall(q, 0, rejectCause(reject));
		return;
	}
	if (p < 0 || plcis[p].state != DIALING) {
		drop(q, 0x3490);
		return;
	}
	plcis[p].state = plcis[q].state = CONNECTED;
	plcis[p].peer = q;
	for (int other = 0; other < MAX_PLCIS; other++)
		if (plcis[other].used && plcis[other].state == OFFERED && plcis[other].peer == p)
			drop(other, 0x3304);
	indicate(q, 0x03, plciId(q), NULL, 0, 3);
	indicate(p, 0x03, plciId(p), NULL, 0, 3);
}

static void dataRequest(int appl, const unsigned char *m, int len, int number, uint32_t address)
{
	int p = findNcci(appl, address, CONNECTED, CONNECTED);
	int dataLength = r16(m, 16), handle = r16(m, 18), flags = r16(m, 20);
	uint64_t pointer = sizeof(void *) == 8 && len >= 30 ? r32(m, 22) | ((uint64_t)r32(m, 26) << 32) : r32(m, 12);
	int peer = p >= 0 ? plcis[p].peer : -1, b = 0;
	while (b < MAX_BLOCKS && blocks[b].used)
		b++;
	int info = p < 0 ? 0x2002 : b == MAX_BLOCKS || peer < 0 ? 0x2008 : pointer == 0 && dataLength > 0 ? 0x2007 : 0;

	struct out o;
	start(&o, 0x86, CONF, number, address);
	w16(&o, handle);
	w16(&o, info);
	deliver(appl, &o, 0);
	if (info != 0)
		return;

	blocks[b] = (struct block){ 1, peer, blockHandle++ & 0xFFFF, malloc(dataLength ? dataLength : 1) };
	memcpy(blocks[b].data, (const void *)(uintptr_t)pointer, dataLength);
	uint64_t data = (uintptr_t)blocks[b].data;
	start(&o, 0x86, IND, indNumber++ & 0xFFFF, ncciId(peer));
	w32(&o, sizeof(void *) == 8 ? 0 : (uint32_t)data);
	w16(&o, dataLength);
	w16(&o, blocks[b].handle);
	w16(&o, flags);
	w32(&o, (uint32_t)data);
	w32(&o, (uint32_t)(data >> 32));
	deliver(plcis[peer].appl, &o, 1);
}

/* A request: confirmed, and acted on as a line would. Gives 0x1102 for a command CAPI lacks. */
static int request(int appl, const unsigned char *m, int len, int command, int number, uint32_t address)
{
	int p, peer;
	switch (command) {
	case 0x05: /* LISTEN */
		if (validController(address))
			appls[appl].cipMask[address & 0x7F] = len >= 20 ? r32(m, 16) : 0;
		confirm(appl, command, number, address, validController(address) ? 0 : 0x2002);
		return 0;
	case 0x02: /* CONNECT */
		connectRequest(appl, m, len, number, address);
		return 0;
	case 0x04: /* DISCONNECT */
		p = findPlci(appl, address);
		confirm(appl, command, number, address, p < 0 || plcis[p].state == CLEARED ? 0x2002 : 0);
		if (p >= 0)
			clearCall(p, 0, 0x3490);
		return 0;
	case 0x82: /* CONNECT_B3 */
		p = findPlci(appl, address);
		if (p < 0 || plcis[p].state != CONNECTED || plcis[p].b3State != 0 || plcis[p].peer < 0) {
			confirm(appl, command, number, address, 0x2002);
			return 0;
		}
		peer = plcis[p].peer;
		plcis[p].b3State = DIALING;
		plcis[peer].b3State = OFFERED;
		confirm(appl, command, number, ncciId(p), 0);
		indicate(peer, 0x82, ncciId(peer), NULL, 0, 1);
		return 0;
	case 0x86: /* DATA_B3 */
		dataRequest(appl, m, len, number, address);
		return 0;
	case 0x84: /* DISCONNECT_B3 */
		p = findNcci(appl, address, DIALING, CONNECTED);
		confirm(appl, command, number, address, p < 0 ? 0x2002 : 0);
		if (p >= 0) {
			peer = plcis[p].peer;
			dropB3(p, 0);
			if (peer >= 0)
				dropB3(peer, 0);
		}
		return 0;
	case 0x80: /* FACILITY: the line offers DTMF and supplementary services */
		p = (address >> 16) ? findNcci(appl, address, CONNECTED, CONNECTED) : (address >> 8) ? findPlci(appl, address) : validController(address) ? 0 : -1;
		{
			int selector = len >= 14 ? r16(m, 12) : 0;
			struct out o;
			start(&o, command, CONF, number, address);
			w16(&o, p < 0 ? 0x2002 : selector == 1 || selector == 3 ? 0 : 0x300B);
			w16(&o, selector);
			w8(&o, 0);
			deliver(appl, &o, 0);
		}
		return 0;
	case 0x01: /* ALERT */
	case 0x41: /* SELECT_B_PROTOCOL */
		p = findPlci(appl, address);
		confirm(appl, command, number, address, p < 0 || plcis[p].state == CLEARED ? 0x2002 : 0);
		return 0;
	case 0x08: /* INFO */
		p = (address >> 8) ? findPlci(appl, address) : validController(address) ? 0 : -1;
		confirm(appl, command, number, address, p < 0 ? 0x2002 : 0);
		return 0;
	case 0x87: /* RESET_B3 */
		confirm(appl, command, number, address, findNcci(appl, address, CONNECTED, CONNECTED) < 0 ? 0x2002 : 0);
		return 0;
	case 0xFF: /* MANUFACTURER: the manufacturer ID comes back */
		{
			struct out o;
			start(&o, command, CONF, number, address);
			w32(&o, len >= 16 ? r32(m, 12) : 0);
			deliver(appl, &o, 0);
		}
		return 0;
	}
	return 0x1102;
}

/* A response: frees what its indication announced. Gives 0x1102 for a command CAPI lacks. */
static int response(int appl, const unsigned char *m, int len, int command, uint32_t address)
{
	int p;
	switch (command) {
	case 0x02: /* CONNECT */
		if (len >= 14)
			connectResponse(appl, m, address);
		return 0;
	case 0x04: /* DISCONNECT */
		p = findPlci(appl, address);
		if (p >= 0 && plcis[p].state == CLEARED)
			freePlci(p);
		return 0;
	case 0x82: /* CONNECT_B3 */
		p = findNcci(appl, address, OFFERED, OFFERED);
		if (p < 0 || len < 14)
			return 0;
		if (r16(m, 12) != 0) {
			dropB3(p, 0);
			if (plcis[p].peer >= 0)
				dropB3(plcis[p].peer, 0x3303);
			return 0;
		}
		plcis[p].b3State = CONNECTED;
		indicate(p, 0x83, ncciId(p), NULL, 0, 1);
		if (plcis[p].peer >= 0) {
			plcis[plcis[p].peer].b3State = CONNECTED;
			indicate(plcis[p].peer, 0x83, ncciId(plcis[p].peer), NULL, 0, 1);
		}
		return 0;
	case 0x86: /* DATA_B3 */
		p = findPlci(appl, address);
		for (int b = 0; p >= 0 && len >= 14 && b < MAX_BLOCKS; b++)
			if (blocks[b].used && blocks[b].plci == p && blocks[b].handle == r16(m, 12)) {
				free(blocks[b].data);
				blocks[b].used = 0;
			}
		return 0;
	case 0x84: /* DISCONNECT_B3 */
		p = findNcci(appl, address, CLEARED, CLEARED);
		if (p >= 0) {
			plcis[p].b3State = 0;
			freeBlocks(p);
		}
		return 0;
	case 0x03: case 0x08: case 0x80: case 0x83: case 0x87: case 0x88: case 0xFF:
		return 0;
	}
	return 0x1102;
}

static int validAppl(int appl)
{
	return appl >= 1 && appl <= MAX_APPLS && appls[appl].used;
}

unsigned int CAPI_REGISTER(int messageBufferSize, int maxLogicalConnections, int maxBDataBlocks, int maxBDataLength, intptr_t *applId)
{
	(void)messageBufferSize;
	(void)maxLogicalConnections;
	(void)maxBDataBlocks;
	if (maxBDataLength < 128)
		return 0x1002;
	pthread_mutex_lock(&lock);
	if (!lineStarted) {
		pthread_t thread;
		pthread_create(&thread, NULL, lineThread, NULL);
		pthread_detach(thread);
		lineStarted = 1;
	}
	int appl = 1;
	while (appl <= MAX_APPLS && appls[appl].used)
		appl++;
	if (appl <= MAX_APPLS) {
		memset(&appls[appl], 0, sizeof appls[appl]);
		appls[appl].used = 1;
		*applId = appl;
	}
	pthread_mutex_unlock(&lock);
	return appl <= MAX_APPLS ? 0 : 0x1001;
}

unsigned int CAPI_RELEASE(int applId)
{
	pthread_mutex_lock(&lock);
	if (!validAppl(applId)) {
		pthread_mutex_unlock(&lock);
		return 0x1101;
	}
	for (int p = 0; p < MAX_PLCIS; p++)
		if (plcis[p].used && plcis[p].appl == applId && plcis[p].state != CLEARED)
			clearCall(p, 0, 0x3490);
	for (int p = 0; p < MAX_PLCIS; p++)
		if (plcis[p].used && plcis[p].appl == applId)
			freePlci(p);
	struct message **link = &pending;
	pendingTail = NULL;
	while (*link) {
		struct message *m = *link;
		if (m->appl == applId) {
			*link = m->next;
			free(m);
		} else {
			pendingTail = m;
			link = &m->next;
		}
	}
	struct appl *a = &appls[applId];
	while (a->head) {
		struct message *m = a->head;
		a->head = m->next;
		free(m);
	}
	free(a->current);
	memset(a, 0, sizeof *a);
	pthread_cond_broadcast(&queued);
	pthread_mutex_unlock(&lock);
	return 0;
}

unsigned int CAPI_PUT_MESSAGE(int applId, const unsigned char *message)
{
	pthread_mutex_lock(&lock);
	int len = message ? r16(message, 0) : 0, rc;
	if (!validAppl(applId))
		rc = 0x1101;
	else if (len < 12 || len > MAX_MSG)
		rc = 0x1102;
	else if (message[5] == REQ)
		rc = request(applId, message, len, message[4], r16(message, 6), r32(message, 8));
	else if (message[5] == 0x83)
		rc = response(applId, message, len, message[4], r32(message, 8));
	else
		rc = 0x1102;
	pthread_mutex_unlock(&lock);
	notifySignals();
	return rc;
}

unsigned int CAPI_GET_MESSAGE(int applId, void **message)
{
	pthread_mutex_lock(&lock);
	int rc = 0x1104;
	if (!validAppl(applId))
		rc = 0x1101;
	else {
		struct appl *a = &appls[applId];
		free(a->current);
		a->current = a->head;
		if (a->head) {
			a->head = a->head->next;
			if (!a->head)
				a->tail = NULL;
			*message = a->current->data;
			rc = 0;
		}
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

unsigned int CAPI_WAIT_FOR_SIGNAL(int applId)
{
	pthread_mutex_lock(&lock);
	while (validAppl(applId) && !appls[applId].head)
		pthread_cond_wait(&queued, &lock);
	int rc = validAppl(applId) ? 0 : 0x1101;
	pthread_mutex_unlock(&lock);
	return rc;
}

unsigned int CAPI_SET_SIGNAL(int applId, signal_fn callback, int param)
{
	pthread_mutex_lock(&lock);
	int rc = validAppl(applId) ? 0 : 0x1101;
	if (rc == 0) {
		appls[applId].signal = callback;
		appls[applId].param = param;
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

void CAPI_GET_MANUFACTURER(char *buffer)
{
	strcpy(buffer, "ISDN line stand-in");
}

unsigned int CAPI_GET_VERSION(int *capiMajor, int *capiMinor, int *manufacturerMajor, int *manufacturerMinor)
{
	*capiMajor = 2;
	*capiMinor = 0;
	*manufacturerMajor = 1;
	*manufacturerMinor = 0;
	return 0;
}

unsigned int CAPI_GET_SERIAL_NUMBER(char *buffer)
{
	strcpy(buffer, "0000001");
	return 0;
}

/* Controller 0: the number of controllers; controller n: its profile (64 bytes). */
unsigned int CAPI_GET_PROFILE(unsigned char *buffer, int controller)
{
	if (controller < 0 || controller > controllerCount())
		return 0x2002;
	struct out o = { .n = 0 };
	w16(&o, controllerCount());
	if (controller > 0) {
		w16(&o, 2);      /* B channels */
		w32(&o, 0x19);   /* internal controller, DTMF, supplementary services */
		w32(&o, 0x03);   /* B1: HDLC, transparent */
		w32(&o, 0x03);   /* B2: X.75, transparent */
		w32(&o, 0x05);   /* B3: transparent, ISO 8208 */
	}
	memset(buffer, 0, 64);
	memcpy(buffer, o.b, o.n);
	return 0;
}

unsigned int CAPI_INSTALLED(void)
{
	return 0;
}

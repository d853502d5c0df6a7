/*
 * Stand-in for Config\ControlCAN.dll, the VCI library of a USBCAN2 adapter (device type 4), which
 * the program P/Invokes from src/CAN/FuncCAN.cs and src/Communication/CAN/FuncBaseCAN.cs.
 * Instead of a real adapter and bus it simulates ONE CANopen drive node on the bus:
 *   - SDO expedited upload/download on COB-ID 0x600+node, answered on 0x580+node, from and into an
 *     object memory (index, sub-index -> value, length); unknown objects read as 0 (4 bytes), since
 *     FuncCAN.ParseCAN would take an abort frame's code for a value;
 *   - heartbeat on 0x700+node with the NMT state byte, every 0x1017 ms of wall time;
 *   - NMT commands on COB-ID 0 change the node's state.
 * Frames to other node ids get no answer. No motor physics: objects are only memory.
 *
 * Build: gcc -shared -fPIC -O2 -o libControlCAN.so controlcan.c -lpthread
 * (workStation2.csproj builds it into the exe folder; App.config maps the DLL name to it.)
 *
 * Environment:
 *   CANSIM_NODE     node id of the simulated drive (default 1)
 *   CANSIM_CHANNEL  adapter channel (0 or 1) whose bus the node is on (default 0)
 *   CANSIM_HB_MS    start value of object 0x1017:00, the heartbeat period in ms (default 1000,
 *                   0 = no heartbeat)
 */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

/* ControlCAN.h layouts, as FuncCAN.cs declares them */
typedef struct
{
    uint32_t ID;
    uint32_t TimeStamp;
    uint8_t TimeFlag;
    uint8_t SendType;
    uint8_t RemoteFlag;
    uint8_t ExternFlag;
    uint8_t DataLen;
    uint8_t Data[8];
    uint8_t Reserved[3];
} VCI_CAN_OBJ;

typedef struct
{
    uint32_t AccCode;
    uint32_t AccMask;
    uint32_t Reserved;
    uint8_t Filter;
    uint8_t Timing0;
    uint8_t Timing1;
    uint8_t Mode;
} VCI_INIT_CONFIG;

_Static_assert(sizeof(VCI_CAN_OBJ) == 24, "frame struct is 24 bytes");
_Static_assert(sizeof(VCI_INIT_CONFIG) == 16, "init struct is 16 bytes");

#define VCI_USBCAN2 4
#define CHANNELS 2
#define QUEUE_LEN 1000
#define MAX_OBJECTS 1024

/* NMT states as sent in the heartbeat byte */
#define ST_BOOTUP 0x00
#define ST_STOPPED 0x04
#define ST_OPERATIONAL 0x05
#define ST_PREOP 0x7F

typedef struct
{
    uint16_t index;
    uint8_t sub;
    uint8_t len;
    uint32_t value;
} object_entry;

typedef struct
{
    int inited;
    int started;
    VCI_CAN_OBJ queue[QUEUE_LEN];
    int head;
    int count;
} channel_state;

static pthread_once_t once = PTHREAD_ONCE_INIT;
static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t cv;

static int device_open;
static long long open_time_ms;
static channel_state channels[CHANNELS];

static uint32_t node_id = 1;
static int node_channel = 0;
static uint8_t node_state = ST_PREOP;
static long long next_heartbeat_ms;
static object_entry objects[MAX_OBJECTS];
static int object_count;

static long long now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (long long)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

static object_entry *find_object(uint16_t index, uint8_t sub)
{
    for (int i = 0; i < object_count; i++)
    {
        if (objects[i].index == index && objects[i].sub == sub)
            return &objects[i];
    }
    return NULL;
}

static object_entry *add_object(uint16_t index, uint8_t sub, uint8_t len, uint32_t value)
{
    if (object_count == MAX_OBJECTS)
        return NULL;
    object_entry *o = &objects[object_count++];
    o->index = index;
    o->sub = sub;
    o->len = len;
    o->value = value;
    return o;
}

/* Reads the environment and fills the objects the node starts with. */
static void setup(void)
{
    pthread_condattr_t attr;
    pthread_condattr_init(&attr);
    pthread_condattr_setclock(&attr, CLOCK_MONOTONIC);
    pthread_cond_init(&cv, &attr);

    const char *s = getenv("CANSIM_NODE");
    if (s && *s)
        node_id = (uint32_t)strtoul(s, NULL, 0);
    s = getenv("CANSIM_CHANNEL");
    if (s && *s)
        node_channel = atoi(s);
    uint32_t heartbeat = 1000;
    s = getenv("CANSIM_HB_MS");
    if (s && *s)
        heartbeat = (uint32_t)strtoul(s, NULL, 0);

    add_object(0x1017, 0x00, 2, heartbeat & 0xFFFF); /* producer heartbeat time */
    add_object(0x6040, 0x00, 2, 0);                  /* control word */
    add_object(0x6041, 0x00, 2, 0);                  /* status word */
    add_object(0x60FF, 0x00, 4, 0);                  /* target velocity */
}

static uint32_t heartbeat_period(void)
{
    object_entry *o = find_object(0x1017, 0x00);
    return o ? o->value : 0;
}

static void push_frame(channel_state *ch, uint32_t id, const uint8_t *data, uint8_t len)
{
    if (ch->count == QUEUE_LEN)
        return; /* receive buffer full: the frame is lost */
    VCI_CAN_OBJ *f = &ch->queue[(ch->head + ch->count) % QUEUE_LEN];
    memset(f, 0, sizeof(*f));
    f->ID = id;
    f->TimeStamp = (uint32_t)((now_ms() - open_time_ms) * 10); /* units of 0.1 ms */
    f->TimeFlag = 1;
    f->DataLen = len;
    memcpy(f->Data, data, len);
    ch->count++;
    pthread_cond_broadcast(&cv);
}

static void sdo_reply(channel_state *ch, uint8_t cmd, uint16_t index, uint8_t sub, uint32_t value)
{
    uint8_t d[8] = { cmd, (uint8_t)index, (uint8_t)(index >> 8), sub,
                     (uint8_t)value, (uint8_t)(value >> 8), (uint8_t)(value >> 16), (uint8_t)(value >> 24) };
    push_frame(ch, 0x580 + node_id, d, 8);
}

static void handle_sdo(channel_state *ch, const uint8_t *d)
{
    uint8_t cmd = d[0];
    uint16_t index = (uint16_t)(d[1] | (d[2] << 8));
    uint8_t sub = d[3];

    if ((cmd & 0xE0) == 0x40)
    {
        /* upload: unknown objects read as 0 with 4 bytes */
        object_entry *o = find_object(index, sub);
        uint8_t len = o ? o->len : 4;
        uint32_t value = o ? o->value : 0;
        sdo_reply(ch, (uint8_t)(0x43 | ((4 - len) << 2)), index, sub, value);
    }
    else if ((cmd & 0xE0) == 0x20 && (cmd & 0x02))
    {
        /* expedited download: size from bits 2-3 when bit 0 is set, else 4 bytes */
        uint8_t len = (cmd & 0x01) ? (uint8_t)(4 - ((cmd >> 2) & 3)) : 4;
        uint32_t value = 0;
        for (int i = 0; i < len; i++)
            value |= (uint32_t)d[4 + i] << (8 * i);
        object_entry *o = find_object(index, sub);
        if (!o)
            o = add_object(index, sub, len, value);
        if (!o)
        {
            sdo_reply(ch, 0x80, index, sub, 0x05040005); /* out of memory */
            return;
        }
        o->len = len;
        o->value = value;
        if (index == 0x1017 && sub == 0)
            next_heartbeat_ms = now_ms() + value; /* new period counts from now */
        sdo_reply(ch, 0x60, index, sub, 0);
    }
    else if ((cmd & 0xE0) != 0x80)
    {
        /* segmented transfers and other specifiers are not supported */
        sdo_reply(ch, 0x80, index, sub, 0x05040001);
    }
}

static void handle_nmt(channel_state *ch, const uint8_t *d)
{
    if (d[1] != 0 && d[1] != node_id)
        return;
    switch (d[0])
    {
        case 0x01:
            node_state = ST_OPERATIONAL;
            break;
        case 0x02:
            node_state = ST_STOPPED;
            break;
        case 0x80:
            node_state = ST_PREOP;
            break;
        case 0x81:
        case 0x82:
        {
            /* reset: boot-up message, then pre-operational; the object memory is kept */
            uint8_t boot = ST_BOOTUP;
            push_frame(ch, 0x700 + node_id, &boot, 1);
            node_state = ST_PREOP;
            next_heartbeat_ms = now_ms() + heartbeat_period();
            break;
        }
    }
}

/* What the node does with one frame sent on its bus. */
static void node_receive(channel_state *ch, const VCI_CAN_OBJ *f)
{
    if (f->ExternFlag || f->RemoteFlag)
        return;
    if (f->ID == 0)
        handle_nmt(ch, f->Data);
    else if (f->ID == 0x600 + node_id && node_state != ST_STOPPED)
        handle_sdo(ch, f->Data);
}

/* Queues a heartbeat when one is due on the node's channel. */
static void heartbeat(void)
{
    uint32_t period = heartbeat_period();
    long long now = now_ms();
    if (period == 0 || now < next_heartbeat_ms)
        return;
    push_frame(&channels[node_channel], 0x700 + node_id, &node_state, 1);
    next_heartbeat_ms = now + period;
}

static int valid_channel(uint32_t type, uint32_t dev, uint32_t channel)
{
    return device_open && type == VCI_USBCAN2 && dev == 0 && channel < CHANNELS;
}

static channel_state *started_channel(uint32_t type, uint32_t dev, uint32_t channel)
{
    if (!valid_channel(type, dev, channel) || !channels[channel].started)
        return NULL;
    return &channels[channel];
}

uint32_t VCI_OpenDevice(uint32_t DevType, uint32_t DevIndex, uint32_t Reserved)
{
    pthread_once(&once, setup);
    if (DevType != VCI_USBCAN2 || DevIndex != 0)
        return 0;
    pthread_mutex_lock(&mu);
    if (!device_open)
    {
        device_open = 1;
        open_time_ms = now_ms();
        memset(channels, 0, sizeof(channels));
    }
    pthread_mutex_unlock(&mu);
    return 1;
}

uint32_t VCI_CloseDevice(uint32_t DevType, uint32_t DevIndex)
{
    pthread_once(&once, setup);
    pthread_mutex_lock(&mu);
    uint32_t ok = device_open && DevType == VCI_USBCAN2 && DevIndex == 0;
    if (ok)
    {
        device_open = 0;
        memset(channels, 0, sizeof(channels));
        pthread_cond_broadcast(&cv);
    }
    pthread_mutex_unlock(&mu);
    return ok;
}

uint32_t VCI_InitCAN(uint32_t DevType, uint32_t DevIndex, uint32_t CANIndex, VCI_INIT_CONFIG *pInitConfig)
{
    pthread_once(&once, setup);
    pthread_mutex_lock(&mu);
    uint32_t ok = valid_channel(DevType, DevIndex, CANIndex);
    if (ok)
        channels[CANIndex].inited = 1;
    pthread_mutex_unlock(&mu);
    return ok;
}

uint32_t VCI_StartCAN(uint32_t DevType, uint32_t DevIndex, uint32_t CANIndex)
{
    pthread_once(&once, setup);
    pthread_mutex_lock(&mu);
    uint32_t ok = valid_channel(DevType, DevIndex, CANIndex) && channels[CANIndex].inited;
    if (ok)
    {
        channels[CANIndex].started = 1;
        if ((int)CANIndex == node_channel)
            next_heartbeat_ms = now_ms(); /* first heartbeat at once */
    }
    pthread_mutex_unlock(&mu);
    return ok;
}

/* Returns the number of frames sent (0 when the channel is not started). */
uint32_t VCI_Transmit(uint32_t DevType, uint32_t DevIndex, uint32_t CANIndex, VCI_CAN_OBJ *pSend, uint32_t Len)
{
    pthread_once(&once, setup);
    pthread_mutex_lock(&mu);
    channel_state *ch = started_channel(DevType, DevIndex, CANIndex);
    if (!ch)
        Len = 0;
    for (uint32_t i = 0; i < Len; i++)
    {
        if ((int)CANIndex == node_channel)
            node_receive(ch, &pSend[i]);
    }
    pthread_mutex_unlock(&mu);
    return Len;
}

/*
 * Copies up to Len queued frames into pReceive and returns their number. With nothing queued it
 * waits up to WaitTime ms for a frame. Errors return 0 (not -1), since the callers loop over the
 * unsigned result.
 */
uint32_t VCI_Receive(uint32_t DevType, uint32_t DevIndex, uint32_t CANIndex, VCI_CAN_OBJ *pReceive, uint32_t Len, int32_t WaitTime)
{
    pthread_once(&once, setup);
    pthread_mutex_lock(&mu);
    long long deadline = now_ms() + (WaitTime > 0 ? WaitTime : 0);
    channel_state *ch;
    while ((ch = started_channel(DevType, DevIndex, CANIndex)) != NULL)
    {
        if ((int)CANIndex == node_channel)
            heartbeat();
        long long now = now_ms();
        if (ch->count > 0 || now >= deadline)
            break;
        long long until = deadline;
        if ((int)CANIndex == node_channel && heartbeat_period() && next_heartbeat_ms < until)
            until = next_heartbeat_ms;
        struct timespec ts = { until / 1000, (until % 1000) * 1000000 };
        pthread_cond_timedwait(&cv, &mu, &ts);
    }
    uint32_t n = 0;
    if (ch)
    {
        while (n < Len && ch->count > 0)
        {
            pReceive[n++] = ch->queue[ch->head];
            ch->head = (ch->head + 1) % QUEUE_LEN;
            ch->count--;
        }
    }
    pthread_mutex_unlock(&mu);
    return n;
}

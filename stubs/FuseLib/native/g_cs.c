/*
 * Stand-in for g_cs.dll, the global communication streams (TCS) API of the USB connectivity
 * server, through which Nokia.Fuse's MessageStream sends and receives phone messages. It is a
 * native library because the callers reach it by DllImport. Each registered client (cookie) gets a
 * receive queue; a sent message is handed to the responder that the FuseLib stand-in registers
 * (StandInSetResponder), which passes it to FuseLib.StandInPhone, and the answer is delivered to
 * the client's receive callback, or else to its queue for TCSReceive.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define TCS_OK 0u
#define TCS_RECEIVE_TIMEOUT 2u
#define TCS_FAIL 3u
#define MAX_CLIENTS 64
#define MAX_ANSWER 65536

typedef int (*responder_t)(const uint8_t *data, uint32_t length, uint32_t dataType, uint8_t *answer, uint32_t capacity);
typedef void (*send_callback_t)(void *context);
typedef void (*receive_callback_t)(void *data, uint32_t dataLength, uint32_t numberOfItems, uint32_t dataType, void **context);

typedef struct item
{
    uint8_t *data;
    uint32_t length;
    uint32_t dataType;
    struct item *next;
} item_t;

typedef struct
{
    int used;
    item_t *first;
    item_t *last;
    receive_callback_t onReceived;
    void *onReceivedParams;
    send_callback_t onSent;
    void *onSentParams;
} client_t;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static client_t clients[MAX_CLIENTS + 1];
static responder_t responder;
static uint32_t nextMessageId = 1;
static uint8_t nextUtid = 1;

static client_t *find(uint32_t cookie)
{
    return (cookie >= 1 && cookie <= MAX_CLIENTS && clients[cookie].used) ? &clients[cookie] : NULL;
}

static void clear(client_t *client)
{
    while (client->first != NULL)
    {
        item_t *next = client->first->next;
        free(client->first->data);
        free(client->first);
        client->first = next;
    }
    client->last = NULL;
}

/* Called by the FuseLib stand-in: the function that answers the messages sent to the phone. */
void StandInSetResponder(responder_t function)
{
    pthread_mutex_lock(&lock);
    responder = function;
    pthread_mutex_unlock(&lock);
}

uint32_t TCSRegister(void *dtlMessaging, uint32_t *cookie, const void *clientName, uint32_t clientMode)
{
    uint32_t i;
    (void)dtlMessaging; (void)clientName; (void)clientMode;
    pthread_mutex_lock(&lock);
    for (i = 1; i <= MAX_CLIENTS && clients[i].used; i++)
    {
    }
    if (i > MAX_CLIENTS)
    {
        pthread_mutex_unlock(&lock);
        return TCS_FAIL;
    }
    memset(&clients[i], 0, sizeof(client_t));
    clients[i].used = 1;
    *cookie = i;
    pthread_mutex_unlock(&lock);
    return TCS_OK;
}

uint32_t TCSUnregister(uint32_t cookie)
{
    client_t *client;
    pthread_mutex_lock(&lock);
    client = find(cookie);
    if (client != NULL)
    {
        clear(client);
        client->used = 0;
    }
    pthread_mutex_unlock(&lock);
    return client != NULL ? TCS_OK : TCS_FAIL;
}

uint32_t TCSSend(uint32_t cookie, const uint8_t *data, uint32_t dataLength, uint32_t dataType, uint32_t itemCount,
                 uint32_t timeOut, void *eventPtr, send_callback_t sendCallback, void *lpParams, uint32_t *messageId)
{
    client_t *client;
    responder_t answerer;
    uint8_t *answer;
    int length = -1;
    send_callback_t onSent;
    void *onSentParams;
    receive_callback_t onReceived;
    void *onReceivedParams;
    (void)itemCount; (void)timeOut; (void)eventPtr; (void)sendCallback; (void)lpParams;

    pthread_mutex_lock(&lock);
    client = find(cookie);
    answerer = responder;
    if (client == NULL)
    {
        pthread_mutex_unlock(&lock);
        return TCS_FAIL;
    }
    *messageId = nextMessageId++;
    onSent = client->onSent;
    onSentParams = client->onSentParams;
    onReceived = client->onReceived;
    onReceivedParams = client->onReceivedParams;
    pthread_mutex_unlock(&lock);

    if (onSent != NULL)
    {
        onSent(onSentParams);
    }

    answer = malloc(MAX_ANSWER);
    if (answerer != NULL)
    {
        length = answerer(data, dataLength, dataType, answer, MAX_ANSWER);
    }
    if (length < 0)
    {
        free(answer);
        return TCS_OK;
    }

    if (onReceived != NULL)
    {
        onReceived(answer, (uint32_t)length, 1, dataType, &onReceivedParams);
        free(answer);
        return TCS_OK;
    }

    pthread_mutex_lock(&lock);
    client = find(cookie);
    if (client != NULL)
    {
        item_t *received = malloc(sizeof(item_t));
        received->data = answer;
        received->length = (uint32_t)length;
        received->dataType = dataType;
        received->next = NULL;
        if (client->last != NULL)
        {
            client->last->next = received;
        }
        else
        {
            client->first = received;
        }
        client->last = received;
        answer = NULL;
    }
    pthread_mutex_unlock(&lock);
    free(answer);
    return TCS_OK;
}

uint32_t TCSReceive(uint32_t cookie, uint8_t **data, uint32_t *bufferLength, uint32_t *dataLength, uint32_t *dataType,
                    uint32_t *itemCount, uint32_t timeOut, void *eventPtr, receive_callback_t receiveCallback, void *lpparams)
{
    client_t *client;
    item_t *received;
    (void)timeOut; (void)eventPtr; (void)receiveCallback; (void)lpparams;

    pthread_mutex_lock(&lock);
    client = find(cookie);
    if (client == NULL || client->first == NULL)
    {
        pthread_mutex_unlock(&lock);
        return client == NULL ? TCS_FAIL : TCS_RECEIVE_TIMEOUT;
    }
    received = client->first;
    client->first = received->next;
    if (client->first == NULL)
    {
        client->last = NULL;
    }
    pthread_mutex_unlock(&lock);

    *dataLength = received->length < *bufferLength ? received->length : *bufferLength;
    memcpy(*data, received->data, *dataLength);
    *dataType = received->dataType;
    *itemCount = 1;
    free(received->data);
    free(received);
    return TCS_OK;
}

uint32_t TCSClearBuffer(uint32_t cookie)
{
    client_t *client;
    pthread_mutex_lock(&lock);
    client = find(cookie);
    if (client != NULL)
    {
        clear(client);
    }
    pthread_mutex_unlock(&lock);
    return client != NULL ? TCS_OK : TCS_FAIL;
}

uint32_t TCSGetRxMessageCount(uint32_t cookie, uint32_t *rxMessageCount)
{
    client_t *client;
    item_t *received;
    uint32_t count = 0;
    pthread_mutex_lock(&lock);
    client = find(cookie);
    for (received = client != NULL ? client->first : NULL; received != NULL; received = received->next)
    {
        count++;
    }
    pthread_mutex_unlock(&lock);
    *rxMessageCount = count;
    return client != NULL ? TCS_OK : TCS_FAIL;
}

uint32_t TCSSetOnReceivedCallBack(uint32_t cookie, receive_callback_t receiveCallback, void *piParams)
{
    client_t *client;
    pthread_mutex_lock(&lock);
    client = find(cookie);
    if (client != NULL)
    {
        client->onReceived = receiveCallback;
        client->onReceivedParams = piParams;
    }
    pthread_mutex_unlock(&lock);
    return client != NULL ? TCS_OK : TCS_FAIL;
}

uint32_t TCSSetOnSentCallBack(uint32_t cookie, send_callback_t sendCallback, void *piParams)
{
    client_t *client;
    pthread_mutex_lock(&lock);
    client = find(cookie);
    if (client != NULL)
    {
        client->onSent = sendCallback;
        client->onSentParams = piParams;
    }
    pthread_mutex_unlock(&lock);
    return client != NULL ? TCS_OK : TCS_FAIL;
}

/* Callback types as the managed EventType: 0 = on receive, 1 = on sent. */
uint32_t TCSReleaseCallBack(uint32_t cookie, uint32_t callBackType)
{
    client_t *client;
    pthread_mutex_lock(&lock);
    client = find(cookie);
    if (client != NULL && callBackType == 0)
    {
        client->onReceived = NULL;
    }
    if (client != NULL && callBackType == 1)
    {
        client->onSent = NULL;
    }
    pthread_mutex_unlock(&lock);
    return client != NULL ? TCS_OK : TCS_FAIL;
}

uint32_t TCSGetObjectID(uint32_t cookie, uint8_t *objectId)
{
    *objectId = (uint8_t)(0x20 + cookie);
    return find(cookie) != NULL ? TCS_OK : TCS_FAIL;
}

uint32_t TCSGetUTID(uint8_t *utId)
{
    pthread_mutex_lock(&lock);
    *utId = nextUtid++;
    pthread_mutex_unlock(&lock);
    return TCS_OK;
}

/* The stand-in keeps no filters, time stamps or subscriptions: everything is accepted. */
uint32_t TCSCancelReceive(uint32_t cookie) { return find(cookie) != NULL ? TCS_OK : TCS_FAIL; }
uint32_t TCSCancelSend(uint32_t cookie, uint32_t messageId) { (void)messageId; return find(cookie) != NULL ? TCS_OK : TCS_FAIL; }
uint32_t TCSClearFilter(uint32_t cookie) { return find(cookie) != NULL ? TCS_OK : TCS_FAIL; }
uint32_t TCSDefineFilter(uint32_t cookie, const uint32_t *filterData, uint32_t filterDataLength) { (void)filterData; (void)filterDataLength; return find(cookie) != NULL ? TCS_OK : TCS_FAIL; }
uint32_t TCSEnableObjectIDFilter(uint32_t cookie, int state) { (void)state; return find(cookie) != NULL ? TCS_OK : TCS_FAIL; }
uint32_t TCSEnableTimeStamp(uint32_t cookie, int state) { (void)state; return find(cookie) != NULL ? TCS_OK : TCS_FAIL; }
uint32_t TCSEnableUserFilter(uint32_t cookie, int state) { (void)state; return find(cookie) != NULL ? TCS_OK : TCS_FAIL; }
uint32_t TCSReleaseObjectID(uint32_t cookie) { return find(cookie) != NULL ? TCS_OK : TCS_FAIL; }
uint32_t TCSSetCallBack(uint32_t cookie, uint32_t callBackType, void *startCallback, void *piParams) { (void)callBackType; (void)startCallback; (void)piParams; return find(cookie) != NULL ? TCS_OK : TCS_FAIL; }
uint32_t TCSSubscribeEvents(uint32_t cookie, void *eventPtr, uint32_t eventType) { (void)eventPtr; (void)eventType; return find(cookie) != NULL ? TCS_OK : TCS_FAIL; }
uint32_t TCSUnSubscribeEvents(uint32_t cookie, uint32_t eventType) { (void)eventType; return find(cookie) != NULL ? TCS_OK : TCS_FAIL; }
uint32_t TCSSetReservationKey(uint32_t cookie, const void *reservationKey) { (void)reservationKey; return find(cookie) != NULL ? TCS_OK : TCS_FAIL; }

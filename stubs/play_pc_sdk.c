/*
 * Stand-in for the native games runtime library play_pc_sdk, so that PlayPcSdkManaged builds,
 * runs and is tested on a machine without that runtime. It is not the runtime: it rebuilds no
 * store, billing, attestation or recall service, signs nothing and talks to no server.
 *
 * Every export calls the continuation it is given, with the context unchanged, before it
 * returns; the strings it hands over live only until then. The structs mirror the C# Interop
 * structs field for field (Sequential, Pack = 8); an empty C# struct is one byte.
 *
 * What it answers:
 * - initialization always succeeds;
 * - billing reads its products from the tab-separated file named by PLAY_PC_SDK_PRODUCTS (id,
 *   title, name, description, price in micros, currency code, formatted price, offer token) and
 *   answers unpaid: a purchase flow ends Pending when the client enables pending purchases and
 *   UserCanceled when not, unless a test called _PlayPcSdkStub_SetPurchasesPaid;
 * - integrity prepares warm-up sessions and returns an unsigned token text;
 * - install referrer reads PLAY_PC_SDK_INSTALL_REFERRER and PLAY_PC_SDK_INSTALL_TIME;
 * - recall returns one session id per process.
 */
#define _GNU_SOURCE
#include <errno.h> /* program_invocation_short_name */
#include <stdarg.h>
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

/* InteropInitializationResult, InteropBillingResult, InteropIntegrityResult,
   InteropInstallReferrerResult and InteropGamesRecallResult share this layout. */
typedef struct { int32_t code; const char *error_message; } Result;
/* The empty value structs of initialize, acknowledge and consume. */
typedef struct { char unused; } EmptyValue;

static unsigned long sequence;

/* Formats a new string; the caller frees it. */
static char *format(const char *fmt, ...) __attribute__((format(printf, 1, 2)));
static char *format(const char *fmt, ...)
{
    va_list args;
    char *text;
    va_start(args, fmt);
    if (vasprintf(&text, fmt, args) < 0) text = NULL;
    va_end(args);
    return text;
}

/* Makes a new id unique within this machine: prefix, time, process id and a running number. */
static char *new_id(const char *prefix)
{
    return format("%s-%lx-%x-%lu", prefix, (long)time(NULL), (unsigned)getpid(), ++sequence);
}

/* Writes s, or "" for NULL, as a JSON string literal into a new string. */
static char *json_string(const char *s)
{
    if (!s) s = "";
    char *out = malloc(strlen(s) * 6 + 3), *p = out;
    *p++ = '"';
    for (; *s; s++) {
        unsigned char c = (unsigned char)*s;
        if (c == '"' || c == '\\') { *p++ = '\\'; *p++ = (char)c; }
        else if (c < 0x20) p += sprintf(p, "\\u%04x", c);
        else *p++ = (char)c;
    }
    strcpy(p, "\"");
    return out;
}

static char *copy(const char *s) { return s ? strdup(s) : NULL; }

/* ---- Initialization ---- */

typedef void (*InitializeContinuation)(void *context, Result result, EmptyValue value);

void _GooglePlayInitialize(void *context, InitializeContinuation continuation)
{
    Result result = { 0, NULL };
    EmptyValue value = { 0 };
    continuation(context, result, value);
}

/* ---- Billing ---- */

enum { BILLING_OK = 0, USER_CANCELED = 1, ITEM_UNAVAILABLE = 4, ITEM_NOT_OWNED = 8 };
enum { PURCHASED = 1, PENDING = 2 };

typedef struct { bool enable_pending_purchases; } BillingClientParams;
typedef struct { const char *id; int32_t product_type; } ProductId;
typedef struct { size_t product_count; const ProductId *ids; } QueryProductDetailsParams;
typedef struct {
    int64_t price_micros;
    const char *currency_code, *formatted_price, *offer_token;
} ProductOffer;
typedef struct {
    const char *id, *title, *name, *description;
    const ProductOffer *product_offers;
    size_t product_offers_count;
} ProductDetails;
typedef struct { size_t product_details_count; const ProductDetails *product_details; } QueryProductDetailsResultValue;
typedef struct {
    const char *offer_token, *obfuscated_account_id, *obfuscated_profile_id;
    bool is_offer_personalized;
    int64_t quantity;
} LaunchPurchaseFlowParams;
typedef struct {
    char *obfuscated_account_id, *obfuscated_profile_id, *order_id, *package_name, *product_id;
    int32_t purchase_state;
    int64_t purchase_time_epoch_seconds;
    char *purchase_token;
    int64_t quantity;
    bool is_acknowledged;
    char *signature, *signed_data;
} ProductPurchaseDetails;
typedef struct { ProductPurchaseDetails product_purchase_details; } LaunchPurchaseFlowResultValue;
typedef struct { size_t product_purchase_details_count; const ProductPurchaseDetails *product_purchase_details; } QueryPurchasesResultValue;
typedef struct { const char *purchase_token; } PurchaseTokenParams;

typedef void (*QueryProductDetailsContinuation)(void *context, Result result, QueryProductDetailsResultValue value);
typedef void (*LaunchPurchaseFlowContinuation)(void *context, Result result, LaunchPurchaseFlowResultValue value);
typedef void (*QueryPurchasesContinuation)(void *context, Result result, QueryPurchasesResultValue value);
typedef void (*EmptyValueContinuation)(void *context, Result result, EmptyValue value);

/* One catalogue line: the product and its one offer. */
typedef struct { char *line; ProductDetails details; ProductOffer offer; } Product;
typedef struct { Product *products; size_t count; } Catalogue;

/* Purchases recorded by this process and not yet consumed, across clients. */
static ProductPurchaseDetails *purchases;
static size_t purchase_count;
static bool purchases_paid;

/* Reads the catalogue that PLAY_PC_SDK_PRODUCTS names; no file gives no products. */
static Catalogue load_catalogue(void)
{
    Catalogue catalogue = { NULL, 0 };
    const char *path = getenv("PLAY_PC_SDK_PRODUCTS");
    FILE *file = path ? fopen(path, "r") : NULL;
    if (!file) return catalogue;
    char *line = NULL;
    size_t size = 0;
    while (getline(&line, &size, file) >= 0) {
        line[strcspn(line, "\r\n")] = '\0';
        char *fields[8], *rest = line;
        int n = 0;
        while (n < 8 && rest) fields[n++] = strsep(&rest, "\t");
        if (n < 8) continue;
        catalogue.products = realloc(catalogue.products, (catalogue.count + 1) * sizeof(Product));
        Product *product = &catalogue.products[catalogue.count++];
        product->line = line;
        product->offer = (ProductOffer){ strtoll(fields[4], NULL, 10), fields[5], fields[6], fields[7] };
        product->details = (ProductDetails){ fields[0], fields[1], fields[2], fields[3], NULL, 1 };
        line = NULL;
        size = 0;
    }
    free(line);
    fclose(file);
    for (size_t i = 0; i < catalogue.count; i++)
        catalogue.products[i].details.product_offers = &catalogue.products[i].offer;
    return catalogue;
}

static void free_catalogue(Catalogue catalogue)
{
    for (size_t i = 0; i < catalogue.count; i++) free(catalogue.products[i].line);
    free(catalogue.products);
}

/* The recorded Purchased purchase with this token, or NULL. */
static ProductPurchaseDetails *owned_purchase(const char *token)
{
    for (size_t i = 0; token && i < purchase_count; i++)
        if (purchases[i].purchase_state == PURCHASED && strcmp(purchases[i].purchase_token, token) == 0)
            return &purchases[i];
    return NULL;
}

static ProductPurchaseDetails *record_purchase(const char *product_id, int32_t state, const LaunchPurchaseFlowParams *params)
{
    ProductPurchaseDetails p = {
        .obfuscated_account_id = copy(params->obfuscated_account_id),
        .obfuscated_profile_id = copy(params->obfuscated_profile_id),
        .order_id = new_id("order"),
        .package_name = strdup(program_invocation_short_name),
        .product_id = strdup(product_id),
        .purchase_state = state,
        .purchase_time_epoch_seconds = time(NULL),
        .purchase_token = new_id("purchase"),
        .quantity = params->quantity,
        .is_acknowledged = false,
        .signature = strdup(""),
    };
    char *order = json_string(p.order_id), *package = json_string(p.package_name),
         *product = json_string(p.product_id), *token = json_string(p.purchase_token),
         *account = json_string(p.obfuscated_account_id), *profile = json_string(p.obfuscated_profile_id);
    p.signed_data = format("{\"orderId\":%s,\"packageName\":%s,\"productId\":%s,\"purchaseTime\":%lld,"
                           "\"purchaseState\":%d,\"purchaseToken\":%s,\"quantity\":%lld,"
                           "\"obfuscatedAccountId\":%s,\"obfuscatedProfileId\":%s,\"acknowledged\":false}",
                           order, package, product, (long long)p.purchase_time_epoch_seconds, state, token,
                           (long long)p.quantity, account, profile);
    free(order); free(package); free(product); free(token); free(account); free(profile);
    purchases = realloc(purchases, (purchase_count + 1) * sizeof(ProductPurchaseDetails));
    purchases[purchase_count] = p;
    return &purchases[purchase_count++];
}

void *_BillingClient_Create(const BillingClientParams *params)
{
    BillingClientParams *client = malloc(sizeof *client);
    *client = *params;
    return client;
}

void _BillingClient_Destroy(void *client) { free(client); }

void _BillingClient_QueryProductDetails(void *client, const QueryProductDetailsParams *params,
                                        void *context, QueryProductDetailsContinuation continuation)
{
    (void)client;
    Catalogue catalogue = load_catalogue();
    ProductDetails *found = malloc((params->product_count + 1) * sizeof(ProductDetails));
    size_t count = 0;
    for (size_t i = 0; i < params->product_count; i++)
        for (size_t j = 0; j < catalogue.count; j++)
            if (params->ids[i].id && strcmp(params->ids[i].id, catalogue.products[j].details.id) == 0) {
                found[count++] = catalogue.products[j].details;
                break;
            }
    Result result = { BILLING_OK, NULL };
    QueryProductDetailsResultValue value = { count, found };
    continuation(context, result, value);
    free(found);
    free_catalogue(catalogue);
}

void _BillingClient_LaunchPurchaseFlow(void *client, const LaunchPurchaseFlowParams *params,
                                       void *context, LaunchPurchaseFlowContinuation continuation)
{
    Catalogue catalogue = load_catalogue();
    const Product *product = NULL;
    for (size_t i = 0; !product && i < catalogue.count; i++)
        if (params->offer_token && strcmp(params->offer_token, catalogue.products[i].offer.offer_token) == 0)
            product = &catalogue.products[i];
    Result result = { BILLING_OK, NULL };
    LaunchPurchaseFlowResultValue value = { { 0 } };
    if (!product) {
        result = (Result){ ITEM_UNAVAILABLE, "The offer is not in the product catalogue." };
    } else if (purchases_paid || ((BillingClientParams *)client)->enable_pending_purchases) {
        value.product_purchase_details = *record_purchase(product->details.id, purchases_paid ? PURCHASED : PENDING, params);
    } else {
        result = (Result){ USER_CANCELED, "The purchase was not paid." };
    }
    continuation(context, result, value);
    free_catalogue(catalogue);
}

void _BillingClient_QueryPurchases(void *client, void *context, QueryPurchasesContinuation continuation)
{
    (void)client;
    Result result = { BILLING_OK, NULL };
    QueryPurchasesResultValue value = { purchase_count, purchases };
    continuation(context, result, value);
}

void _BillingClient_AcknowledgePurchase(void *client, const PurchaseTokenParams *params,
                                        void *context, EmptyValueContinuation continuation)
{
    (void)client;
    ProductPurchaseDetails *purchase = owned_purchase(params->purchase_token);
    Result result = { BILLING_OK, NULL };
    EmptyValue value = { 0 };
    if (purchase) purchase->is_acknowledged = true;
    else result = (Result){ ITEM_NOT_OWNED, "No purchased item has this purchase token." };
    continuation(context, result, value);
}

void _BillingClient_ConsumePurchase(void *client, const PurchaseTokenParams *params,
                                    void *context, EmptyValueContinuation continuation)
{
    (void)client;
    ProductPurchaseDetails *purchase = owned_purchase(params->purchase_token);
    Result result = { BILLING_OK, NULL };
    EmptyValue value = { 0 };
    if (purchase) {
        char **strings[] = { &purchase->obfuscated_account_id, &purchase->obfuscated_profile_id, &purchase->order_id,
                             &purchase->package_name, &purchase->product_id, &purchase->purchase_token,
                             &purchase->signature, &purchase->signed_data };
        for (size_t i = 0; i < sizeof strings / sizeof *strings; i++) free(*strings[i]);
        size_t index = (size_t)(purchase - purchases);
        memmove(purchase, purchase + 1, (--purchase_count - index) * sizeof(ProductPurchaseDetails));
    } else {
        result = (Result){ ITEM_NOT_OWNED, "No purchased item has this purchase token." };
    }
    continuation(context, result, value);
}

/* Called by tests alone: makes later purchase flows paid (non-zero) or unpaid (zero). */
void _PlayPcSdkStub_SetPurchasesPaid(int32_t paid) { purchases_paid = paid != 0; }

/* ---- Integrity ---- */

enum { INTEGRITY_OK = 0, CLOUD_PROJECT_NUMBER_IS_INVALID = 2, NO_VALID_PREPARED_TOKEN_FOUND = 4 };

typedef struct { int64_t cloud_project_number; } PrepareIntegrityTokenParams;
typedef struct { int64_t cloud_project_number; const char *warm_up_session_id; } RequestTokenData;
typedef struct { RequestTokenData request_token_data; } PrepareIntegrityTokenResultValue;
typedef struct { RequestTokenData request_token_data; const char *request_hash; } RequestIntegrityTokenParams;
typedef struct { const char *token_bytes; } RequestIntegrityTokenResultValue;

typedef void (*PrepareIntegrityTokenContinuation)(void *context, Result result, PrepareIntegrityTokenResultValue value);
typedef void (*RequestIntegrityTokenContinuation)(void *context, Result result, RequestIntegrityTokenResultValue value);

/* Warm-up sessions prepared by this process. */
static RequestTokenData *prepared;
static size_t prepared_count;

void *_IntegrityClient_Create(void) { return malloc(1); }

void _IntegrityClient_Destroy(void *client) { free(client); }

void _IntegrityClient_PrepareIntegrityToken(void *client, const PrepareIntegrityTokenParams *params,
                                            void *context, PrepareIntegrityTokenContinuation continuation)
{
    (void)client;
    Result result = { INTEGRITY_OK, NULL };
    PrepareIntegrityTokenResultValue value = { { 0, NULL } };
    if (params->cloud_project_number <= 0) {
        result = (Result){ CLOUD_PROJECT_NUMBER_IS_INVALID, "The cloud project number must be positive." };
    } else {
        prepared = realloc(prepared, (prepared_count + 1) * sizeof(RequestTokenData));
        prepared[prepared_count] = (RequestTokenData){ params->cloud_project_number, new_id("warmup") };
        value.request_token_data = prepared[prepared_count++];
    }
    continuation(context, result, value);
}

void _IntegrityClient_RequestIntegrityToken(void *client, const RequestIntegrityTokenParams *params,
                                            void *context, RequestIntegrityTokenContinuation continuation)
{
    (void)client;
    const RequestTokenData *data = &params->request_token_data;
    bool found = false;
    for (size_t i = 0; !found && i < prepared_count; i++)
        found = prepared[i].cloud_project_number == data->cloud_project_number && data->warm_up_session_id &&
                strcmp(prepared[i].warm_up_session_id, data->warm_up_session_id) == 0;
    Result result = { INTEGRITY_OK, NULL };
    RequestIntegrityTokenResultValue value = { NULL };
    char *token = NULL;
    if (found) {
        char *session = json_string(data->warm_up_session_id), *hash = json_string(params->request_hash);
        token = format("{\"cloudProjectNumber\":%lld,\"warmUpSessionId\":%s,\"requestHash\":%s}",
                       (long long)data->cloud_project_number, session, hash);
        free(session);
        free(hash);
        value.token_bytes = token;
    } else {
        result = (Result){ NO_VALID_PREPARED_TOKEN_FOUND, "No prepared token matches this token data." };
    }
    continuation(context, result, value);
    free(token);
}

/* ---- Install referrer ---- */

typedef struct { const char *install_referrer; int64_t install_time_epoch_seconds; } GetInstallReferrerResultValue;
typedef void (*GetInstallReferrerContinuation)(void *context, Result result, GetInstallReferrerResultValue value);

void *_InstallReferrerClient_Create(void) { return malloc(1); }

void _InstallReferrerClient_Destroy(void *client) { free(client); }

void _InstallReferrerClient_GetInstallReferrer(void *client, void *context, GetInstallReferrerContinuation continuation)
{
    (void)client;
    const char *referrer = getenv("PLAY_PC_SDK_INSTALL_REFERRER"), *time_text = getenv("PLAY_PC_SDK_INSTALL_TIME");
    Result result = { 0, NULL };
    GetInstallReferrerResultValue value = { referrer, time_text ? strtoll(time_text, NULL, 10) : 0 };
    if (!referrer) result = (Result){ 1, "No install referrer is available." };
    continuation(context, result, value);
}

/* ---- Recall ---- */

typedef struct { const char *recall_session_id; } RequestRecallAccessResultValue;
typedef void (*RequestRecallAccessContinuation)(void *context, Result result, RequestRecallAccessResultValue value);

void *_GamesRecallClient_Create(void) { return malloc(1); }

void _GamesRecallClient_Destroy(void *client) { free(client); }

void _GamesRecallClient_RequestRecallAccess(void *client, void *context, RequestRecallAccessContinuation continuation)
{
    (void)client;
    static char *session_id;
    if (!session_id) session_id = new_id("recall");
    Result result = { 0, NULL };
    RequestRecallAccessResultValue value = { session_id };
    continuation(context, result, value);
}

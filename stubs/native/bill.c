/* Stand-in for the "bill" in-app billing plug-in that SolvilorInApp.cs imports: it answers unpaid.
   Result codes as PlayUIMainScript (state 101) reads GetResultReceipt: 0 no purchase yet,
   2 purchase succeeded, 3 purchase failed. A purchase fails unless a test has called
   bill_SetPaid(1) before it; nothing in the game calls bill_SetPaid. */
#include <stdlib.h>
#include <string.h>

#define BILL_NONE 0
#define BILL_SUCCESS 2
#define BILL_FAILURE 3

static int paid;
static int result = BILL_NONE;
static char product[256];

/* Test hook: nonzero makes the following purchases succeed, 0 makes them fail again. */
void bill_SetPaid(int p)
{
    paid = p;
}

/* C# bool is marshalled as a 4-byte BOOL. */
void InitPurchase(int market, int debug)
{
    (void)market;
    (void)debug;
    result = BILL_NONE;
    product[0] = 0;
}

void Purchase(const char *appId, const char *pid)
{
    (void)appId;
    strncpy(product, pid ? pid : "", sizeof product - 1);
    product[sizeof product - 1] = 0;
    result = paid ? BILL_SUCCESS : BILL_FAILURE;
}

int GetResult(void)
{
    return result;
}

int GetResultReceipt(void)
{
    return result;
}

/* Strings returned to C# are freed by the marshaller with free(), so each call gets a strdup copy. */
char *GetReceipt(void)
{
    return strdup(result == BILL_SUCCESS ? "stub-receipt" : "");
}

char *GetProductName(void)
{
    return strdup(product);
}

char *GetResultMsg(void)
{
    if (result == BILL_SUCCESS)
        return strdup("Purchase Success");
    if (result == BILL_FAILURE)
        return strdup("Purchase Failure");
    return strdup("");
}

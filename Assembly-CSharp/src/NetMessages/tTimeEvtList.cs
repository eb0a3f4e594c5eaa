/*
 * Plain value type bundling five public integer fields and one string, with no methods.
 */
namespace NetMessages
{
    public struct tTimeEvtList { public int idx; public int dayweek; public int evtid; public int shour; public int ehour; public string desc; }
}

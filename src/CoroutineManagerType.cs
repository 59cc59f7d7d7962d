/*
 * Names the jobs CoroutineManager runs (GmaeTimer is spelled as its caller spells it).
 */
public enum CoroutineManagerType
{
    GmaeTimer,
    CreateMergeItem,
    CheckDragonQueue,
    MergeTween
}

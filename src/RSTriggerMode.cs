/*
 * Which filter a TriggerElement applies to a collider entering it.
 */
public enum RSTriggerMode
{
    None,
    OnlyTag,
    OnlyName,
    TagAndName
}

/*
 * What a TweenElement does with its tweeners when built.
 */
public enum TweenElementInitType
{
    Stop,
    PlayForward
}

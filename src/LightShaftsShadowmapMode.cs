/// <summary>
/// Two int-backed enums, each with two values in declaration order.
/// </summary>
public enum ChoiceType : int
{
    Predominant,
    Probable
}
public enum LightShaftsShadowmapMode : int
{
    Dynamic,
    Static,
}

/// <summary>
/// Holds a type name and its base type name as public strings.
/// </summary>
internal class CTypeName {
    public string TypeName;
    public string BaseTypeName;
}

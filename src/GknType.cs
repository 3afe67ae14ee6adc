namespace WebExternalKI
{
    /// <summary>
    /// The kind of an information request: КВ, КП or КПТ.
    /// </summary>
    public enum GknType
    {
        Empty,
        KV,
        KP,
        KPT
    }
}

namespace WebExternalKI
{
    /// <summary>
    /// The kinds of requests. GKN is the information request (КВ, КП, КПТ), FIR the КВ request to
    /// the federal information resource; MP and TP are the plans shown by FormEditXML.
    /// </summary>
    public enum ReqType
    {
        UploadDocs_MP,
        Change_MP,
        FixErrors_MP,
        AddDocs_MP,
        UploadDocs_TP,
        Change_TP,
        FixErrors_TP,
        AddDocs_TP,
        OffStateCadaster_TP,
        MP,
        TP,
        GKN,
        FIR
    }
}

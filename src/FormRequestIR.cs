namespace WebExternalKI
{
    /// <summary>
    /// A КВ request to the federal information resource: FormRequestKV with the kind fixed.
    /// </summary>
    public class FormRequestIR : FormRequestKV
    {
        public FormRequestIR(ClassEnginer enginer) : base(enginer)
        {
            type = ReqType.FIR;
            comboBoxGkn.Enabled = false;
            Text = ClassRequestTemp.TypeName(type);
        }
    }
}

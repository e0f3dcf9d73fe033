namespace DRALEVIA.Mobile.Models
{
    /// <summary>
    /// Look entries up by TextValueName only, since TextValue changes with the language.
    /// </summary>
    public class LocalizedAppConstant
    {
        /// <summary>
        /// TextValueName is the lookup key value. This value should never change.
        /// </summary>
        public string TextValueName { get; set; }
        /// <summary>
        /// TextValue is the localized value. Can be modifield based on localization.
        /// </summary>
        public string TextValue { get; set; }
    }
}

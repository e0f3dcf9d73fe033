namespace DRALEVIA.Mobile.Converters
{
    /// <summary>
    /// Shows a card brand's logo (the parameter, e.g. "Visa") while the entered number is of that
    /// brand, and no image otherwise.
    /// </summary>
    public class CardTypeImageConverter : BooleanConverter<string>
    {
    }
}

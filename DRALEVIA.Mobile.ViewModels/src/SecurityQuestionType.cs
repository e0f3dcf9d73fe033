/*
 * Question kinds: NotSet is -1, SecurityQuestion is 0, and the others count up to 3.
 */
namespace DRALEVIA.Mobile.ViewModels
{
    public enum SecurityQuestionType
    {
        NotSet = -1,
        SecurityQuestion = 0,
        MothersMaidenName,
        SocialSecurityNumber,
        DriverLicense
    }
}

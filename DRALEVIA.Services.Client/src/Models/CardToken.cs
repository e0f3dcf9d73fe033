/*
 * Holds two settable strings, action and data, with no logic of its own.
 */
namespace DRALEVIA.Services.Client.Models
{
    public class CardToken
    {
        public string action { get; set; }
        public string data { get; set; }
    }
}

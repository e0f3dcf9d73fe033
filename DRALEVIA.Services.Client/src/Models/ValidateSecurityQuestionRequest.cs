using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Checks the answer to one of the security challenges; the app takes only the challenge numbers from it.
    /// </summary>
    [DataContract]
    public class ValidateSecurityQuestionRequest
    {
        /// <summary>
        /// Defines SelectedQuestions
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum SelectedQuestionsEnum
        {
            /// <summary>
            /// Enum Item1 for value: 1
            /// </summary>
            [EnumMember(Value = "1")]
            Item1 = 1,

            /// <summary>
            /// Enum Item2 for value: 2
            /// </summary>
            [EnumMember(Value = "2")]
            Item2 = 2,

            /// <summary>
            /// Enum Item3 for value: 3
            /// </summary>
            [EnumMember(Value = "3")]
            Item3 = 3,

            /// <summary>
            /// Enum Item4 for value: 4
            /// </summary>
            [EnumMember(Value = "4")]
            Item4 = 4
        }
    }
}

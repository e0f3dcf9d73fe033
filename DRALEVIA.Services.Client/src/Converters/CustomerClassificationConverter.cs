/*
 * Converts CustomerClassificationEnum values to and from JSON string codes "1" through "9", where
 * "8" stands for Unknown. WriteJson and ReadJson use the same member-to-code table, so a named
 * member survives a write and read unchanged. Any unmatched value on either side collapses to
 * Unknown. CanConvert matches only the string type.
 */
using System;
using Newtonsoft.Json;
using static DRALEVIA.Services.Client.Models.CustomerData;

namespace DRALEVIA.Services.Client.Converters
{
    public class CustomerClassificationConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // value must be a boxed CustomerClassificationEnum; a null value throws when it is
            // unboxed here.
            switch((CustomerClassificationEnum)value)
            {
                case CustomerClassificationEnum.LciMajor:
                    // The code is written as a JSON string, so SmbMass is emitted as "4" rather
                    // than the number 4.
                    writer.WriteValue(1.ToString());
                    break;
                case CustomerClassificationEnum.LciRegional:
                    writer.WriteValue(2.ToString());
                    break;
                case CustomerClassificationEnum.Residential:
                    writer.WriteValue(3.ToString());
                    break;
                case CustomerClassificationEnum.SmbMass:
                    writer.WriteValue(4.ToString());
                    break;
                case CustomerClassificationEnum.SmbMedium:
                    writer.WriteValue(5.ToString());
                    break;
                case CustomerClassificationEnum.SmbSmall:
                    writer.WriteValue(6.ToString());
                    break;
                case CustomerClassificationEnum.Specialty:
                    writer.WriteValue(7.ToString());
                    break;
                case CustomerClassificationEnum.Unknown:
                    writer.WriteValue(8.ToString());
                    break;
                case CustomerClassificationEnum.SpecialtyExtended:
                    writer.WriteValue(9.ToString());
                    break;
                // An undefined value, such as an integer cast to the enum, is written as "8", the
                // same as Unknown.
                default:
                    writer.WriteValue(8.ToString());
                    break;
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {

            // Accepts both "4" and 4. A null token value converts to 0 and falls to Unknown. A
            // non-numeric string throws FormatException, and a number outside the Int16 range
            // throws OverflowException.
            switch(Convert.ToInt16(reader.Value))
            {
                case 1:
                return CustomerClassificationEnum.LciMajor;
                case 2:
                return CustomerClassificationEnum.LciRegional;
                case 3:
                return CustomerClassificationEnum.Residential;
                case 4:
                return CustomerClassificationEnum.SmbMass;
                case 5:
                return CustomerClassificationEnum.SmbMedium;
                case 6:
                return CustomerClassificationEnum.SmbSmall;
                case 7:
                return CustomerClassificationEnum.Specialty;
                case 8:
                return CustomerClassificationEnum.Unknown;
                case 9:
                return CustomerClassificationEnum.SpecialtyExtended;
                // An out-of-range code such as "0" or "12" reads as Unknown, so writing it back
                // gives "8".
                default:
                return CustomerClassificationEnum.Unknown;
            }
            
        }

        public override bool CanConvert(Type objectType)
        {
            // Compares against typeof(string), not the enum type that WriteJson and ReadJson
            // handle.
            return objectType == typeof(string);
        }
    }
}

/*
 * Turns service message records into app message models by registering one AutoMapper map whose
 * construction goes through ConvertCommunicationMessage. Most fields are copied as they are, but
 * the three nullable flags default to false and a missing ESIID gets a placeholder text.
 */
using AutoMapper;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.Models.Profiles
{
    /// <summary>
    /// Maps service message records to app models, turning missing flags into false.
    /// </summary>
    public class CommunicationMessageProfile : AutoMapper.Profile
    {
        public CommunicationMessageProfile()
        {
            CreateMap<UserCommunicationMessages, CommunicationMessagesModel>()
                .ConstructUsing(ConvertCommunicationMessage);
        }

        private CommunicationMessagesModel ConvertCommunicationMessage(UserCommunicationMessages source, ResolutionContext context)
        {
            // For example, a record with ESIID "" and IsRead null gives ESIID "N/A" and IsRead
            // false, while a null Subject or Status stays null.
            return new CommunicationMessagesModel
            {
                AccountNumber = source.AccountNumber,
                ArcDocId = source.ArcDocId,
                ArchiveId = source.ArchiveId,
                ArDate = source.ArDate,
                Contract = source.Contract,
                DeliveryMethod = source.DeliveryMethod,
                Description = source.Description,
                DocumentType = source.DocumentType,
                ESIID = string.IsNullOrEmpty(source.ESIID) ? "N/A" : source.ESIID,
                Importance = source.Importance.GetValueOrDefault(false),
                IsDeleted = source.IsDeleted.GetValueOrDefault(false),
                IsRead = source.IsRead.GetValueOrDefault(false),
                MessageType = source.MessageType,
                Status = source.Status,
                Subject = source.Subject,
                Timestamp = source.Timestamp
            };
        }
    }
}

/*
 * Registers AutoMapper maps from services client account and address types to the mobile models.
 * Each map except the menu item map is built by a hand-written constructor method. The account
 * constructors call back into context.Mapper for their nested addresses, so they depend on the
 * address maps registered in the same profile. Two paths build CustomerAccountModel: one from a
 * single ContractAccountDetail, and one from CustomerData that yields one model per contract
 * account and also marks the default account.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.Models.Profiles
{
    public class ContractAccountProfile : AutoMapper.Profile
    {
        public ContractAccountProfile()
        {
            CreateMap<DRALEVIA.Services.Client.Models.Address, DRALEVIA.Mobile.Models.Address>().ConstructUsing(ConstructAddressModel);
            CreateMap<ContractAccountDetail, ServiceAddress>().ConstructUsing(ConstructServiceAddressModel);
            CreateMap<ContractAccountDetail, CustomerAccountModel>().ConstructUsing(ConstructCustomerAccountModel);
            CreateMap<CustomerData, IEnumerable<CustomerAccountModel>>().ConstructUsing(ConstructCustomerAccountModelCollection);
            // This map has no constructor method, so it relies on AutoMapper matching members by
            // name.
            CreateMap<DRALEVIA.Services.Client.Models.MenuItem, Models.MenuItemModel>();
            CreateMap<DRALEVIA.Services.Client.Models.Address, COAAddressDetails>().ConstructUsing(ConstructCOAAddress);
        }

        /// <summary>
        /// Reads source.Address without a null check, so source.Address must be non-null or a
        /// NullReferenceException is thrown.
        /// </summary>
        private ServiceAddress ConstructServiceAddressModel(ContractAccountDetail source, ResolutionContext context)
        {
            return new ServiceAddress
            {
                AccountNumber = source.ContractAccountNumber,
                EsiId = source.EsiId,
                StreetName = source.Address.StreetName,
                StreetNumber = source.Address.StreetNumber,
                City = source.Address.City,
                PostalCode = source.Address.PostalCode,
                PostOfficeBoxNumber = source.Address.POBox,
                UnitNumber = source.Address.UnitNumber,
                State = source.Address.State
            };
        }
        
        private COAAddressDetails ConstructCOAAddress(DRALEVIA.Services.Client.Models.Address source, ResolutionContext context)
        {
            // A null address maps to null rather than to an empty object.
            if (source == null)
                return null;

            var coaAddressDetails = new COAAddressDetails();

            // Joins the parts into one line. Parts A, B, C, D, E and F for number, street, unit,
            // city, state and postal code give "A B C, D, E F".
            coaAddressDetails.Address = source.StreetNumber + " " + source.StreetName + " " + source.UnitNumber + ", " + source.City + ", " + source.State + " " + source.PostalCode;
            coaAddressDetails.EsiId = source.ESIID;

            return coaAddressDetails;
        }

        private DRALEVIA.Mobile.Models.Address ConstructAddressModel(DRALEVIA.Services.Client.Models.Address source, ResolutionContext context)
        {
            // As with the other address constructor, a null source yields null.
            if (source == null)
                return null;

            return new DRALEVIA.Mobile.Models.Address
            {
                StreetName = source.StreetName,
                StreetNumber = source.StreetNumber,
                City = source.City,
                PostalCode = source.PostalCode,
                PostOfficeBoxNumber = source.POBox,
                UnitNumber = source.UnitNumber,
                State = source.State
            };
        }

        /// <summary>
        /// Unlike the collection path, this path leaves IsDefaultAccount unset. It also maps a null
        /// MailingAddress to null, while the collection path substitutes an empty Address.
        /// </summary>
        private CustomerAccountModel ConstructCustomerAccountModel(ContractAccountDetail source, ResolutionContext context)
        {
            // Goes through the ServiceAddress map, so source.Address must be non-null here too.
            var serviceAddress = context.Mapper.Map<ServiceAddress>(source);
            var mailingAddress = context.Mapper.Map<DRALEVIA.Mobile.Models.Address>(source.MailingAddress);
            var model = new CustomerAccountModel
            {
                EsiId = source.EsiId,
                AccountNumber = source.ContractAccountNumber,
                Nickname = source.AccountNickname,
                ServiceAddress = serviceAddress,
                DueDate = source.DueDate,
                AccountStatus = source.AccountStatus,
                DisconnectionDate = source.DisconnectionDate,
                DunningLevel = source.DunningLevel
            };
            // A null IsActive becomes false.
            model.IsActive = source.IsActive ?? false;
            // Null amounts become 0 and other values go through Convert.ToDecimal, so both amounts
            // always hold a number.
            model.AmountDue = source.AmountDue == null ? 0.0M : Convert.ToDecimal(source.AmountDue);
            model.PastDueAmount = source.PastDueAmount == null ? 0.0M : Convert.ToDecimal(source.PastDueAmount);
            model.MailingAddress = mailingAddress;

            return model;
        }

        /// <summary>
        /// Runs lazily as an iterator: nothing is mapped until the sequence is enumerated, and each
        /// enumeration maps the accounts again into new model objects. source.ContractAccounts must
        /// be non-null at that point.
        /// </summary>
        private IEnumerable<CustomerAccountModel> ConstructCustomerAccountModelCollection(CustomerData source, ResolutionContext context)
        {
            foreach(var sourceAccount in source.ContractAccounts)
            {
                var serviceAddress = context.Mapper.Map<ServiceAddress>(sourceAccount);
                // A missing mailing address becomes an empty Address here instead of null.
                var mailingAddress = sourceAccount.MailingAddress == null ? new DRALEVIA.Mobile.Models.Address() : context.Mapper.Map<DRALEVIA.Mobile.Models.Address>(sourceAccount.MailingAddress);
                var model = new CustomerAccountModel
                {
                    EsiId = sourceAccount.EsiId,
                    AccountNumber = sourceAccount.ContractAccountNumber,
                    IsDefaultAccount = sourceAccount.ContractAccountNumber == source.DefaultAccountNumber,
                    Nickname = sourceAccount.AccountNickname,
                    ServiceAddress = serviceAddress,
                    DueDate = sourceAccount.DueDate,
                    AccountStatus = sourceAccount.AccountStatus,
                    DisconnectionDate = sourceAccount.DisconnectionDate,
                    DunningLevel = sourceAccount.DunningLevel
                };
                // Same defaults as the single-account path: a null IsActive becomes false, and
                // null amounts become 0.
                model.IsActive = sourceAccount.IsActive.HasValue ? sourceAccount.IsActive.Value : false;
                model.AmountDue = sourceAccount.AmountDue == null ? 0.0M : Convert.ToDecimal(sourceAccount.AmountDue);
                model.PastDueAmount = sourceAccount.PastDueAmount == null ? 0.0M : Convert.ToDecimal(sourceAccount.PastDueAmount);
                model.MailingAddress = mailingAddress;

                // Exact string comparison against DefaultAccountNumber. If no number matches, no
                // account is marked default, and every account with a matching number is marked.
                yield return model;
            }
        }
    }
}

/*
 * Turns payment, billing and bank-search data from the service client into the app's mobile models
 * through AutoMapper. The constructor registers every map. The custom converters then call
 * context.Mapper.Map to reuse simpler maps from the same constructor. For example, an
 * AddCardRequest is copied into a CardInformation and then sent through the
 * CardInformation-to-PaymentMethodModel map. Collection maps map each element through its element
 * map and gather the results into a new list.
 */
using AutoMapper;
using System.Collections.Generic;
using System.Linq;
using DRALEVIA.Mobile.Common;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.Models.Profiles
{
	public class PaymentProfile : AutoMapper.Profile
	{
		public PaymentProfile()
		{
			CreateMap<PaymentData, PaymentHistoryModel>();
			// ConvertBillHistory is an iterator, so the invoices are read and converted only when
			// the resulting sequence is enumerated, not when Map is called.
			CreateMap<BillingHistory, IEnumerable<BillHistoryModel>>().ConstructUsing(ConvertBillHistory);
			CreateMap<PaymentMethodCollection, List<PaymentMethodModel>>().ConvertUsing((s, d, c) => ConvertPaymentMethodModel(s, c));
			CreateMap<CardInformation, PaymentMethodModel>();
            CreateMap<PaymentMethodModel, MultiSelectPaymentMethodModel>();
			// Each element is mapped through the
			// PaymentMethodModel-to-MultiSelectPaymentMethodModel map above, so properties are
			// matched by name.
			CreateMap<List<PaymentMethodModel>, List<MultiSelectPaymentMethodModel>>().ConvertUsing((s, d, c) => ConvertMultiSelectPaymentMethodModel(s, c));
			CreateMap<BankAccountInformation, PaymentMethodModel>();
			CreateMap<AddCardRequest, PaymentMethodModel>().ConstructUsing(ConvertCardMethod);
			CreateMap<AddBankRequest, PaymentMethodModel>().ConstructUsing(ConvertBankMethod);
			CreateMap<List<Hit>, List<BankSearchHit>>().ConvertUsing((s, d, c) => ConvertBankSearchList(s, c));
			CreateMap<Hit, BankSearchHit>().ConstructUsing(ConvertBankSearchHit);
		}

		BankSearchHit ConvertBankSearchHit(Hit source, ResolutionContext context)
		{
		    // The title-cased name is computed once and reused for Bankname and DisplayText. If it
		    // is "X" and Routing is "123", DisplayText becomes "X - 123".
		    var titleCaseBankName = source.Fields.Bankname.TitleCaseString();
			return new BankSearchHit
			{
				Id=source.Id,
				Bankname=titleCaseBankName,
				Routing=source.Fields.Routing,
				DisplayText=titleCaseBankName+" - "+source.Fields.Routing
			};
		}

		List<BankSearchHit> ConvertBankSearchList(List<Hit> source, ResolutionContext context)
		{
			var result = new List<BankSearchHit>();
			// Each Hit goes through the Hit-to-BankSearchHit map, which runs ConvertBankSearchHit.
			// Select is lazy, and AddRange forces the mapping so a materialised list is returned.
			var hits = source.Select(a => context.Mapper.Map<BankSearchHit>(a));
			result.AddRange(hits);
			return result;
		}

		PaymentMethodModel ConvertBankMethod(AddBankRequest source, ResolutionContext context)
		{
			// Only the listed fields are copied; any other property of the new
			// BankAccountInformation keeps its default. Mapping this copy through the registered
			// BankAccountInformation map gives added banks the same member mapping as banks
			// returned in a PaymentMethodCollection.
			var bankInfo = new BankAccountInformation
			{
				AccountId=source.BankAccountInformation.AccountId,
				BankAcountType=source.BankAccountInformation.BankAcountType,
				BankCountryKey=source.BankAccountInformation.BankCountryKey,
				ChangeCategory=source.BankAccountInformation.ChangeCategory,
				Description=source.BankAccountInformation.Description,
				DisplayAccountNumber=source.BankAccountInformation.DisplayAccountNumber,
				HoldersName=source.BankAccountInformation.HoldersName,
				InternationalBankAccount=source.BankAccountInformation.InternationalBankAccount,
				Nickname=source.BankAccountInformation.Nickname,
				PaymentType=source.BankAccountInformation.PaymentType,
				ProfileId=source.BankAccountInformation.ProfileId,
				RoutingNumber=source.BankAccountInformation.RoutingNumber,
				Tender=source.BankAccountInformation.Tender
			};

			return context.Mapper.Map<PaymentMethodModel>(bankInfo);
		}

		PaymentMethodModel ConvertCardMethod(AddCardRequest source, ResolutionContext context)
		{
			var result = new PaymentMethodModel();
			var cardInfo = new CardInformation
			{
				AccountId=source.CardPaymentMethodInformation.AccountId,
				Expiration=source.CardPaymentMethodInformation.Expiration,
				BillingPostalCode=source.CardPaymentMethodInformation.BillingPostalCode,
				DisplayAccountNumber=source.CardPaymentMethodInformation.DisplayAccountNumber,
				Description=source.CardPaymentMethodInformation.Description,
				ProfileId=source.CardPaymentMethodInformation.ProfileId,
				HoldersName=source.CardPaymentMethodInformation.HoldersName,
				Nickname=source.CardPaymentMethodInformation.Nickname,
				PaymentType=source.CardPaymentMethodInformation.PaymentType,
				CardType=source.CardPaymentMethodInformation.CardType,
				Tender=source.CardPaymentMethodInformation.Tender,
				VerificationValue=source.CardPaymentMethodInformation.VerificationValue
			};
			// The empty model created above is replaced by the mapped one. As with banks, the card
			// copy is sent through the registered CardInformation map.
			result = context.Mapper.Map<PaymentMethodModel>(cardInfo);
			return result;
		}

		IEnumerable<BillHistoryModel> ConvertBillHistory(BillingHistory source, ResolutionContext context)
		{
			// Invoices are yielded in source order, one BillHistoryModel per invoice.
			foreach (var invoice in source.Invoices)
			{
				yield return new BillHistoryModel
				{
					BillDate = invoice.BillDate,
					TotalBalanceDue = invoice.TotalBalanceDue,
					documentId = invoice.DocumentId,
					KwhConsumptiion=invoice.KwhConsumptiion,
					BillingPeriod=invoice.BillingPeriod,
					NumberOfDaysInReading=invoice.NumberOfDaysInReading,
					ServicePeriod = GetServicePeriod(invoice)
				};
			}
		}

		List<PaymentMethodModel> ConvertPaymentMethodModel(PaymentMethodCollection source, ResolutionContext context)
		{
			var result = new List<PaymentMethodModel>();
			// Cards are added before banks, so the list holds every card in source order followed
			// by every bank in source order.
			var cardMethods = source.CardList.Select(a => context.Mapper.Map<PaymentMethodModel>(a));
			var bankMethods = source.BankList.Select(a => context.Mapper.Map<PaymentMethodModel>(a));
			result.AddRange(cardMethods);
			result.AddRange(bankMethods);
			return result;
		}

		List<MultiSelectPaymentMethodModel> ConvertMultiSelectPaymentMethodModel(List<PaymentMethodModel> source, ResolutionContext context)
		{
			var result = new List<MultiSelectPaymentMethodModel>();
            var methods = source.Select(a => context.Mapper.Map<MultiSelectPaymentMethodModel>(a));
			result.AddRange(methods);
			return result;
		}

		string GetServicePeriod(Invoice invoice)
		{
			// If there are no meters, a placeholder text is returned instead of a date range.
			if (invoice.Meters.FirstOrDefault() == null)
			{
				return "No data available";
			}
			// The start date always comes from the first meter. With the MM/dd/yy custom format,
			// "/" is the culture's date separator.
			var billFirstStart = $"{invoice.Meters.FirstOrDefault().BillFrom:MM/dd/yy}";
			string billEnd;
			// With more than one meter the end date is taken from the last meter; with
			// one meter it comes from the first meter, so a single meter yields its own
			// BillFrom - BillTo range.
			if (invoice.Meters.Count > 1)
			{
				billEnd = $"{invoice.Meters.LastOrDefault().BillTo:MM/dd/yy}";
			}
			else
			{
				billEnd = $"{invoice.Meters.FirstOrDefault().BillTo:MM/dd/yy}";
			}
			// The result has the form "start - end", both parts formatted as MM/dd/yy.
			return billFirstStart + " - " + billEnd;
		}
	}
}

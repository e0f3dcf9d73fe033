/*
 * Maps one RewardsActivityResponse into a summary model and into three sequences of head, item and
 * activity models. Each sequence converter projects the matching Results collection through the
 * element map registered alongside it. A string-to-DateTime converter is also registered, so
 * string members mapped onto DateTime members go through StringToDateTimeConverter instead of
 * failing on empty or placeholder text.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using System.Linq;
using DRALEVIA.Mobile.Models;
using DRALEVIA.Services.Client.Models;

namespace DRALEVIA.Mobile.Core.Models.Profiles
{
	public class RewardsProfile : AutoMapper.Profile
	{
		public RewardsProfile()
		{
			CreateMap<RewardsActivityResponse, RewardsSummaryModel>().ConstructUsing(ConvertRewardsSummary);
			CreateMap<RewardsActivityResponse, IEnumerable<RewardsHeadModel>>().ConstructUsing(ConvertRewardsHead);
			CreateMap<RewardsActivityResponse, IEnumerable<RewardsItemModel>>().ConstructUsing(ConvertRewardsItem);
			CreateMap<RewardsActivityResponse, IEnumerable<RewardsActivityModel>>().ConstructUsing(ConvertRewardsActivity);
            CreateMap<NavitoitemResult, RewardsItemModel>();
            CreateMap<NavitoheadResult, RewardsHeadModel>();
            CreateMap<NavitoactivityResult, RewardsActivityModel>();
			CreateMap<string, DateTime>().ConvertUsing<StringToDateTimeConverter>();
		}

		IEnumerable<RewardsActivityModel> ConvertRewardsActivity(RewardsActivityResponse source, ResolutionContext context)
		{
			// The Select is lazy, so each activity result is mapped only when the returned
			// sequence is enumerated.
			return source.Navitoactivity.Results.Select(a => context.Mapper.Map<RewardsActivityModel>(a));
		}

		RewardsSummaryModel ConvertRewardsSummary(RewardsActivityResponse source, ResolutionContext context)
		{
			return new RewardsSummaryModel
			{
				ActiveAmount=source.ActiveAmount ?? 0.00M,
				ContractAccount=source.ContractAccount,
				PendingAmount=source.PendingAmount ?? 0.00M,
				RedeemAmount=source.RedeemAmount ?? 0.00M,
				WriteOffAmount=source.WriteOffAmount ?? 0.00M,
				TrulyIndicator=source.TrulyIndicator,
				EnrollDate=source.EnrollDate??DateTime.MinValue
			};
		}

		IEnumerable<RewardsItemModel> ConvertRewardsItem(RewardsActivityResponse source, ResolutionContext context)
		{
			return source.Navitoitem.Results.Select(a => context.Mapper.Map<RewardsItemModel>(a));
		}

		IEnumerable<RewardsHeadModel> ConvertRewardsHead(RewardsActivityResponse source, ResolutionContext context)
		{
			return source.Navitohead.Results.Select(a => context.Mapper.Map<RewardsHeadModel>(a));
		}
	}

	/// <summary>
	/// Blank, placeholder or unparsable strings become default(DateTime), which equals
	/// DateTime.MinValue, so no exception is thrown.
	/// </summary>
	public class StringToDateTimeConverter : ITypeConverter<string, DateTime>
	{
		public DateTime Convert(string source, DateTime destination, ResolutionContext context)
        {
			// "00/00/0000" is checked before parsing and gives the same default value as an empty
			// string.
			if (string.IsNullOrEmpty(source) || source == "00/00/0000")
			{
				return new DateTime();
			}

			// TryParse uses the current culture, so the same string can parse differently on
			// different devices.
			if (DateTime.TryParse(source, out DateTime result))
			{
				return result;
			}
			
			// An unparsable string cannot be told apart from an empty or placeholder one, because
			// all of them return the same default.
			return new DateTime();
		}
	}
}

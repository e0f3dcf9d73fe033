// Stand-in for the DRALEVIA REST services, area Rewards (IRewardsApi): the energy-cash (Freedom) rewards of an
// account and paying the bill with them (the rewards balance and the account balance go down, the payment shows
// in the payment history).
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend.Areas
{
    public static class RewardsArea
    {
        public static void Map(WebApplication app, Store store)
        {
            var area = app.MapGroup("/api/Rewards");

            // One entry for an account in the program; none otherwise.
            area.MapGet("/GetRewardsActivity", (string accountNumber, HttpRequest request) =>
                PaymentSide.WithAccount(store, request, accountNumber, (customer, account) =>
                {
                    if (account.RewardsProgram == null)
                    {
                        return Results.Json(new object[0]);
                    }
                    var rewards = account.Rewards ??= new Rewards();
                    var activity = rewards.Activity.OrderByDescending(a => a.DaysAgo).ToList();
                    var balance = rewards.Balance - activity.Sum(a => a.Amount);
                    var results = activity.Select(a =>
                    {
                        balance += a.Amount;
                        return new
                        {
                            ActivityDate = PaymentSide.Day(store, a.DaysAgo),
                            ActivityTime = 120000L,
                            ActivityAmount = a.Amount,
                            RewardBalance = balance,
                            EngDesc = a.Text,
                            SpnDesc = a.Text,
                            ContractAccount = account.Ca
                        };
                    }).Reverse().ToList();
                    var contract = PaymentSide.ContractId(account);
                    var bills = PaymentSide.Bills(store, account);
                    // A bill earns its Energy Cash after it is issued: the bills issued since the latest earning are
                    // still pending, each estimated at the average earned per bill so far.
                    var earned = rewards.Activity.Where(a => a.Amount > 0).ToList();
                    var pending = bills.Where(b => earned.Count > 0 && b.DaysAgo < earned.Min(a => a.DaysAgo))
                        .Select(b => (Bill: b, Amount: Math.Round(earned.Average(a => a.Amount), 2))).ToList();
                    return Results.Json(new[]
                    {
                        new
                        {
                            ContractAccount = account.Ca,
                            TrulyIndicator = "Y",
                            ActiveAmount = rewards.Balance,
                            PendingAmount = pending.Sum(p => p.Amount),
                            RedeemAmount = -rewards.Activity.Where(a => a.Amount < 0).Sum(a => a.Amount),
                            WriteOffAmount = 0m,
                            EnrollDate = (DateTime?)PaymentSide.Day(store, account.Plan?.StartDaysAgo ?? 0),
                            NAVITOHEAD = new
                            {
                                results = earned.Select(a => (Bill: bills.Where(b => b.DaysAgo > a.DaysAgo).OrderBy(b => b.DaysAgo).FirstOrDefault(),
                                    a.Amount, Flag: "A", a.DaysAgo)).Concat(pending.Select(p => (p.Bill, p.Amount, Flag: "P", p.Bill.DaysAgo))).Select(h =>
                                {
                                    var bill = h.Bill;
                                    return new
                                    {
                                        ContractAccount = account.Ca,
                                        Contract = contract,
                                        Invoice = bill?.DocId,
                                        InvoiceDate = bill == null ? (DateTime?)null : PaymentSide.Day(store, bill.DaysAgo),
                                        InvoiceAmount = bill?.Amount,
                                        CurrentReward = h.Amount,
                                        RewardsBalance = rewards.Balance,
                                        StatusFlag = h.Flag,
                                        EarnDate = PaymentSide.Day(store, h.DaysAgo).ToString("MM/dd/yyyy")
                                    };
                                }).ToList()
                            },
                            NAVITOACTIVITY = new { results },
                            NAVITOITEM = new
                            {
                                results = rewards.Activity.Where(a => a.Amount < 0).Select(a => new
                                {
                                    ContractAccount = account.Ca,
                                    RedeemAmount = -a.Amount,
                                    ClearingDocument = a.Confirmation,
                                    RedeemDate = PaymentSide.Day(store, a.DaysAgo),
                                    PaymentSource = "SCU1",
                                    StatusFlag = "R"
                                }).ToList()
                            }
                        }
                    });
                }));

            // Code empty: paid; the answer carries the confirmation.
            area.MapPost("/PaymentRewardPayment", async (HttpRequest request) =>
            {
                var body = await PaymentSide.Body(request);
                var amount = PaymentSide.Num(body, "Amount");
                if (!(amount > 0))
                {
                    return PaymentSide.Bad("The amount must be greater than zero.");
                }
                return PaymentSide.WithAccount(store, request, PaymentSide.Str(body, "ContractAccount"), (customer, account) =>
                {
                    if (account.RewardsProgram == null || account.Rewards == null)
                    {
                        return PaymentSide.Bad("Account " + account.Ca + " has no rewards.");
                    }
                    var contract = PaymentSide.Str(body, "Contract");
                    if (!string.IsNullOrEmpty(contract) && contract != PaymentSide.ContractId(account))
                    {
                        return PaymentSide.Bad("Contract " + contract + " is not the account's.");
                    }
                    if (amount > account.Rewards.Balance)
                    {
                        return PaymentSide.Bad("The amount is more than the rewards balance of " + account.Rewards.Balance.ToString("0.00") + ".");
                    }
                    var payment = PaymentArea.Add(store, account, amount.Value, 0, null, null, "EMPOWERREWARD");
                    account.Rewards.Balance -= payment.Amount;
                    account.Rewards.Activity.Insert(0, new RewardsEntry { DaysAgo = 0, Text = "Energy Cash redeemed", Amount = -payment.Amount, Confirmation = payment.Confirmation });
                    return Results.Json(new
                    {
                        Amount = payment.Amount,
                        Contract = PaymentSide.ContractId(account),
                        ContractAccount = account.Ca,
                        PayAgent = PaymentSide.Str(body, "PayAgent"),
                        Source = PaymentSide.Str(body, "Source"),
                        Conf = payment.Confirmation,
                        Code = ""
                    });
                });
            });
        }
    }
}

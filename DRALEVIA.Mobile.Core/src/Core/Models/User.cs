/*
 * Holds a user's names, business partner number, the list of customer accounts and the selected
 * one. Nothing here checks that SelectedCustomerAccount is in CustomerAccounts.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    using System.Collections.Generic;
    using DRALEVIA.Mobile.Core.Managers;
    using DRALEVIA.Mobile.Models;

    public class User
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string BusinessPartnerNumber { get; set; }
        public CustomerAccountModel SelectedCustomerAccount { get; set; }
        public IList<CustomerAccountModel> CustomerAccounts { get; set; }
    }
}

/*
 * An empty class with only a parameterless constructor and no members.
 */
namespace DRALEVIA.Mobile.Core.Models
{
    public class ChaseModels
    {
        public ChaseModels()
        {
        }
    }
}

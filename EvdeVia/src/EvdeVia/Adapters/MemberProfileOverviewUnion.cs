/*
 * Wraps either a member profile overview or one of its fields so both fit in one list. Each
 * constructor sets Data, the matching typed field and the discriminator together; the other typed
 * field stays null. Id is stored separately and is not read from the wrapped item.
 */
using JalleNia.Mobile.SharedCode.DataContract;

namespace EvdeVia.Adapters
{
    public class MemberProfileOverviewUnion : IEntity, IUnion
    {
        public MemberProfileOverviewUnion(MemberProfileOverview profileOverview)
        {
            // Data and the typed field refer to the same object.
            Data = this.profileOverview = profileOverview;
            Discriminator = DataDiscriminator.Overview;
        }

        public MemberProfileOverviewUnion(MemberProfileOverviewField profileOverviewField)
        {
            Data = this.profileOverviewField = profileOverviewField;
            Discriminator = DataDiscriminator.OverviewField;
        }

        int IUnion.Discriminator
        {
            // Exposed as a number: Overview is 0 and OverviewField is 1.
            get { return (int) Discriminator; }
        }

        public enum DataDiscriminator
        {
            Overview,
            OverviewField
        }

        public DataDiscriminator Discriminator { get; private set; }
        public object Data { get; private set; }
        public int Id { get; set; }
        
        public MemberProfileOverview profileOverview;
        public MemberProfileOverview ProfileOverview
        {
            get { return profileOverview; }
        }
        public MemberProfileOverviewField profileOverviewField;
        public MemberProfileOverviewField ProfileOverviewField
        {
            get { return profileOverviewField; }
        }
    }
}

namespace JalleNia.Mobile.SharedCode.DataContract
{
    public interface IMemberHeader : IEntity
    {
        // The member name displayed on the forums.
        string Name { get; set; }

        // The photo for this member.
        Photo Photo { get; set; }

        int? PhotoId { get; set; }
    }
}

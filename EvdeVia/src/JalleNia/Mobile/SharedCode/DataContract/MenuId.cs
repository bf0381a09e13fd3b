/*
 * Menu section ids with explicit values. None is 0, the default of an unset MenuId.
 */
using System.Runtime.Serialization;

namespace JalleNia.Mobile.SharedCode.DataContract
{
    public enum MenuId
    {
        None = 0,
        MyProfile = 5,
        Messenger = 10,
        Community = 20,
        NewContent = 25,
        ContentIFollow = 27,
        Photos = 30,
        Magazine = 40,
        Patients = 50,
        Surgeons = 60,
        Settings = 70,
    }
}

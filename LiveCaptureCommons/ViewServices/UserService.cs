/*
 * The signed-in user as the domain code sees it, and the two gender constants of the BRM formula.
 */
using LiveCaptureCommons.Domain;
using LiveCaptureCommons.Helpers;

namespace LiveCaptureCommons.ViewServices
{
    public static class UserService
    {
        public const Sex MALE_ID = Sex.Male;
        public const Sex FEMALE_ID = Sex.Female;

        public static User User => UserHelper.Instance.CurrentUser;
    }
}

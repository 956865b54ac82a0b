// Billing stand-in for the game's in-app purchases: it answers that the player is not VIP; only a
// test's own call may set otherwise.
namespace Allevik
{
    public static class IAP
    {
        private static bool s_vipUser;

        public static bool IsVipUser()
        {
            return s_vipUser;
        }

        public static void SetVipUser(bool vipUser)
        {
            s_vipUser = vipUser;
        }
    }
}

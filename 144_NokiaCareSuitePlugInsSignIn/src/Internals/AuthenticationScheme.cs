/*
 * Sign-in authentication schemes: anonymous plus three named schemes, kept in this order.
 */
namespace Nokia.CareSuite.PlugIns.SignIn.Internals
{
    internal enum AuthenticationScheme
    {
        Anonymous,
        NCOM,
        NOE,
        NOL
    }
}

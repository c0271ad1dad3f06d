// The EncodeUrl helper that PaymentForPayableUser holds as a field. No page calls a member of it, so it has none.
namespace EncodeUrl
{
	public class EncodeUrl
	{
	}
}

/*
 * Lists the possible outcomes of an activation attempt.
 */
namespace FennoLix.Activation
{
	public enum ActivationState
	{
		Failed, AlreadyActivated, InvalidKey, Successful
	}
}

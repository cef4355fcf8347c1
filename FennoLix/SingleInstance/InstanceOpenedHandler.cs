using System;

namespace FennoLix.SingleInstance
{
	/// <summary>
	/// Delegate to handle a new instance opened event
	/// </summary>
	public delegate void InstanceOpenedHandler(SingleInstanceChecker oSrc, InstanceOpenedEventArgs oArgs);
}

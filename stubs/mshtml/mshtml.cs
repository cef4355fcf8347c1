// Stand-in for the Microsoft.mshtml interop assembly (Internet Explorer's MSHTML COM interfaces),
// which is not served and whose COM objects do not exist here. Only the members the program calls;
// the browser stand-in (stubs/WebBrowser) implements them.
namespace mshtml
{
	/// <summary>
	/// An input element of a page: its value and, for checkboxes, whether it is ticked.
	/// </summary>
	public interface IHTMLInputElement
	{
		string value { get; set; }
		bool @checked { get; set; }
	}

	/// <summary>
	/// A form of a page.
	/// </summary>
	public interface IHTMLFormElement
	{
		void submit();
	}
}

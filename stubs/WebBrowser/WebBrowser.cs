// Stand-in for the Internet Explorer WebBrowser control and its MSHTML document objects, which
// Mono does not have (its own WebBrowser has no engine). Compiled into the assemblies that use
// it, this System.Windows.Forms.WebBrowser wins over Mono's. It renders nothing: it loads pages
// with plain HTTP (cookies kept per browser), parses their inputs and forms, lets the program
// fill and tick them through the mshtml interfaces and submits forms as a browser would.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using mshtml;

namespace System.Windows.Forms
{
	public class WebBrowser : Control
	{
		private readonly CookieContainer _Cookies = new CookieContainer();
		private string _DocumentText = string.Empty;
		private HtmlDocument _Document;
		private Uri _Url;

		public event WebBrowserNavigatedEventHandler Navigated;

		public bool AllowWebBrowserDrop { get; set; }
		public bool IsWebBrowserContextMenuEnabled { get; set; }
		public bool WebBrowserShortcutsEnabled { get; set; }
		public bool ScriptErrorsSuppressed { get; set; }
		public bool ScrollBarsEnabled { get; set; }

		/// <summary>
		/// The shown page's document, built on its first read: only then are the mshtml types bound,
		/// so a component downloaded after the first pages were shown is still found.
		/// </summary>
		public HtmlDocument Document
		{
			get
			{
				if (_Document == null && _Url != null)
					_Document = new HtmlDocument(this, _DocumentText);
				return _Document;
			}
		}

		public string DocumentText
		{
			get { return _DocumentText; }
			set { Show(new Uri("about:blank"), value ?? string.Empty, SynchronizationContext.Current); }
		}

		public Uri Url
		{
			get { return _Url; }
			set { Navigate(value.ToString()); }
		}

		public void Navigate(string strUrl)
		{
			Load("GET", new Uri(strUrl), null);
		}

		/// <summary>
		/// Requests a page off the UI thread; the page is shown and Navigated raised on the thread
		/// that asked for it. A failed request shows an error page, as the real control does.
		/// </summary>
		internal void Load(string strMethod, Uri oUri, string strBody)
		{
			SynchronizationContext oContext = SynchronizationContext.Current;
			ThreadPool.QueueUserWorkItem(delegate
			{
				Uri oFinal = oUri;
				string strText;
				try
				{
					HttpWebRequest oRequest = (HttpWebRequest)WebRequest.Create(oUri);
					oRequest.CookieContainer = _Cookies;
					oRequest.Method = strMethod;
					if (strBody != null)
					{
						byte[] aoBody = Encoding.UTF8.GetBytes(strBody);
						oRequest.ContentType = "application/x-www-form-urlencoded";
						oRequest.ContentLength = aoBody.Length;
						using (Stream oStream = oRequest.GetRequestStream())
							oStream.Write(aoBody, 0, aoBody.Length);
					}
					using (WebResponse oResponse = oRequest.GetResponse())
					{
						oFinal = oResponse.ResponseUri;
						strText = Read(oResponse);
					}
				}
				catch (WebException oException)
				{
					strText = oException.Response != null ? Read(oException.Response)
						: "<html><head><title>Fehler</title></head><body>Die Seite " + WebUtility.HtmlEncode(oUri.ToString()) + " kann nicht angezeigt werden: " + WebUtility.HtmlEncode(oException.Message) + "</body></html>";
				}
				Show(oFinal, strText, oContext);
			});
		}

		private static string Read(WebResponse oResponse)
		{
			using (StreamReader oReader = new StreamReader(oResponse.GetResponseStream(), Encoding.UTF8))
				return oReader.ReadToEnd();
		}

		private void Show(Uri oUri, string strText, SynchronizationContext oContext)
		{
			SendOrPostCallback oShow = delegate
			{
				_Url = oUri;
				_DocumentText = strText;
				_Document = null;
				if (Navigated != null)
					Navigated(this, new WebBrowserNavigatedEventArgs(oUri));
			};
			if (oContext != null)
				oContext.Post(oShow, null);
			else
				oShow(null);
		}
	}

	/// <summary>
	/// The elements of a loaded page that carry a name or an id, and its forms and inputs.
	/// </summary>
	public class HtmlDocument
	{
		private static readonly Regex _Tag = new Regex(@"<(/?)(\w+)((?:[^>""']|""[^""]*""|'[^']*')*)>", RegexOptions.Singleline);
		private static readonly Regex _Attribute = new Regex(@"([\w-]+)\s*(?:=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+)))?");
		private readonly List<HtmlElement> _Elements = new List<HtmlElement>();

		internal HtmlDocument(WebBrowser oBrowser, string strText)
		{
			FormElement oForm = null;
			foreach (Match oTag in _Tag.Matches(strText))
			{
				string strName = oTag.Groups[2].Value.ToLowerInvariant();
				if (oTag.Groups[1].Value == "/")
				{
					if (strName == "form")
						oForm = null;
					continue;
				}

				Dictionary<string, string> oAttributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				foreach (Match oAttribute in _Attribute.Matches(oTag.Groups[3].Value))
				{
					string strValue = oAttribute.Groups[2].Success ? oAttribute.Groups[2].Value : oAttribute.Groups[3].Success ? oAttribute.Groups[3].Value : oAttribute.Groups[4].Value;
					oAttributes[oAttribute.Groups[1].Value] = WebUtility.HtmlDecode(strValue);
				}

				object oDom = null;
				if (strName == "form")
					oDom = oForm = new FormElement(oBrowser, oAttributes);
				else if (strName == "input")
				{
					InputElement oInput = new InputElement(oAttributes);
					if (oForm != null)
						oForm.Inputs.Add(oInput);
					oDom = oInput;
				}
				_Elements.Add(new HtmlElement(strName, oAttributes, oDom));
			}
		}

		public HtmlElementCollection All
		{
			get { return new HtmlElementCollection(_Elements); }
		}

		public HtmlElementCollection GetElementsByTagName(string strTagName)
		{
			return new HtmlElementCollection(_Elements.FindAll(e => e.TagName.Equals(strTagName, StringComparison.OrdinalIgnoreCase)));
		}
	}

	public class HtmlElement
	{
		private readonly string _TagName;
		private readonly Dictionary<string, string> _Attributes;
		private readonly object _DomElement;

		internal HtmlElement(string strTagName, Dictionary<string, string> oAttributes, object oDomElement)
		{
			_TagName = strTagName;
			_Attributes = oAttributes;
			_DomElement = oDomElement;
		}

		public string TagName
		{
			get { return _TagName; }
		}

		public object DomElement
		{
			get { return _DomElement; }
		}

		internal bool IsNamed(string strName)
		{
			string strValue;
			return (_Attributes.TryGetValue("name", out strValue) && strValue == strName)
				|| (_Attributes.TryGetValue("id", out strValue) && strValue == strName);
		}
	}

	public class HtmlElementCollection : IEnumerable
	{
		private readonly List<HtmlElement> _Elements;

		internal HtmlElementCollection(List<HtmlElement> oElements)
		{
			_Elements = oElements;
		}

		public int Count
		{
			get { return _Elements.Count; }
		}

		/// <summary>
		/// The first element with this name or id, or null.
		/// </summary>
		public HtmlElement this[string strName]
		{
			get { return _Elements.Find(e => e.IsNamed(strName)); }
		}

		public IEnumerator GetEnumerator()
		{
			return _Elements.GetEnumerator();
		}
	}

	/// <summary>
	/// An input whose value and checked state the program sets before the form is sent.
	/// </summary>
	internal class InputElement : IHTMLInputElement
	{
		private readonly Dictionary<string, string> _Attributes;

		public InputElement(Dictionary<string, string> oAttributes)
		{
			_Attributes = oAttributes;
			value = oAttributes.ContainsKey("value") ? oAttributes["value"] : (Type == "checkbox" || Type == "radio" ? "on" : string.Empty);
			@checked = oAttributes.ContainsKey("checked");
		}

		public string value { get; set; }
		public bool @checked { get; set; }

		public string Name
		{
			get { return _Attributes.ContainsKey("name") ? _Attributes["name"] : null; }
		}

		public string Type
		{
			get { return _Attributes.ContainsKey("type") ? _Attributes["type"].ToLowerInvariant() : "text"; }
		}
	}

	/// <summary>
	/// A form that sends its named inputs (boxes only when ticked, no buttons) with its method to
	/// its action, relative to the page, as the browser's form.submit() does.
	/// </summary>
	internal class FormElement : IHTMLFormElement
	{
		private readonly WebBrowser _Browser;
		private readonly Dictionary<string, string> _Attributes;
		public readonly List<InputElement> Inputs = new List<InputElement>();

		public FormElement(WebBrowser oBrowser, Dictionary<string, string> oAttributes)
		{
			_Browser = oBrowser;
			_Attributes = oAttributes;
		}

		public void submit()
		{
			List<string> oFields = new List<string>();
			foreach (InputElement oInput in Inputs)
			{
				if (oInput.Name == null || oInput.Type == "submit" || oInput.Type == "button" || oInput.Type == "image" || oInput.Type == "reset")
					continue;
				if ((oInput.Type == "checkbox" || oInput.Type == "radio") && !oInput.@checked)
					continue;
				oFields.Add(Uri.EscapeDataString(oInput.Name) + "=" + Uri.EscapeDataString(oInput.value ?? string.Empty));
			}
			string strData = string.Join("&", oFields);

			string strAction;
			Uri oAction = _Attributes.TryGetValue("action", out strAction) && strAction != string.Empty ? new Uri(_Browser.Url, strAction) : _Browser.Url;
			string strMethod;
			if (_Attributes.TryGetValue("method", out strMethod) && strMethod.Equals("post", StringComparison.OrdinalIgnoreCase))
				_Browser.Load("POST", oAction, strData);
			else
				_Browser.Load("GET", new Uri(oAction.GetLeftPart(UriPartial.Path) + "?" + strData), null);
		}
	}
}

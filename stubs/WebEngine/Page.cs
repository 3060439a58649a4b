// Stand-in for the Windows HTML engine behind System.Windows.Forms.WebBrowser: the page's document.
// WinForms reads and writes the page only through Document.DocumentElement.OuterHTML (DocumentText) and
// Document.Url (Url), so the document and its root element are one object holding the page's HTML.
using System;
using System.IO;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
	class Page : IDocument, IElement
	{
		readonly WebBrowser browser;

		public Page(WebBrowser browser)
		{
			this.browser = browser;
		}

		public string Html { get; set; }

		public string Url { get; set; }

		/// <summary>
		/// The document element is this page object itself rather than an html element node, so the
		/// element members below (TagName, Children, InnerHTML and the rest) throw instead of
		/// describing the root element as a browser DOM would.
		/// </summary>
		public IElement DocumentElement => this;

		/// <summary>Setting it (WebBrowser.DocumentText) shows the new page.</summary>
		public string OuterHTML
		{
			get => Html;
			set => browser.Open(value, Url);
		}

		/// <summary>
		/// Every member that returns this throws NotSupportedException, whereas a browser engine's
		/// document answers them with the page's real nodes, colours, cookies, title and geometry.
		/// </summary>
		static Exception No() => new NotSupportedException();

		// IDocument
		public event EventHandler LoadStopped;
		public IElement Active => throw No();
		public string ActiveLinkColor { get => throw No(); set => throw No(); }
		public IElementCollection Anchors => throw No();
		public IElementCollection Applets => throw No();
		public string Background { get => throw No(); set => throw No(); }
		public string BackColor { get => throw No(); set => throw No(); }
		public IElement Body => throw No();
		public string Charset { get => throw No(); set => throw No(); }
		public string Cookie { get => throw No(); set => throw No(); }
		public IDocumentType DocType => throw No();
		public string Domain => throw No();
		public string ForeColor { get => throw No(); set => throw No(); }
		public IElementCollection Forms => throw No();
		public IElementCollection Images => throw No();
		public IDOMImplementation Implementation => throw No();
		public string LinkColor { get => throw No(); set => throw No(); }
		public IElementCollection Links => throw No();
		public IStylesheetList Stylesheets => throw No();
		public string Title { get => throw No(); set => throw No(); }
		public string VisitedLinkColor { get => throw No(); set => throw No(); }
		public IWindow Window => throw No();
		public IAttribute CreateAttribute(string name) => throw No();
		public IElement CreateElement(string tagName) => throw No();
		public IElement GetElementById(string id) => throw No();
		public IElement GetElement(int x, int y) => throw No();
		public IElementCollection GetElementsByTagName(string id) => throw No();
		public void Write(string text) => throw No();
		public string InvokeScript(string script) => throw No();

		// IElement
		public IElementCollection All => throw No();
		public IElementCollection Children => throw No();
		public int ClientWidth => throw No();
		public int ClientHeight => throw No();
		public int ScrollHeight => throw No();
		public int ScrollWidth => throw No();
		public int ScrollLeft { get => throw No(); set => throw No(); }
		public int ScrollTop { get => throw No(); set => throw No(); }
		public int OffsetHeight => throw No();
		public int OffsetWidth => throw No();
		public int OffsetLeft => throw No();
		public int OffsetTop => throw No();
		public IElement OffsetParent => throw No();
		public string InnerText { get => throw No(); set => throw No(); }
		public string InnerHTML { get => throw No(); set => throw No(); }
		public string OuterText { get => throw No(); set => throw No(); }
		public string Style { get => throw No(); set => throw No(); }
		public int TabIndex { get => throw No(); set => throw No(); }
		public string TagName => throw No();
		public bool Disabled { get => throw No(); set => throw No(); }
		public Stream ContentStream => throw No();
		public IElement AppendChild(IElement child) => throw No();
		public void Blur() => throw No();
		public void Focus() => throw No();
		public bool HasAttribute(string name) => throw No();
		public string GetAttribute(string name) => throw No();
		public void ScrollIntoView(bool alignWithTop) => throw No();
		public void SetAttribute(string name, string value) => throw No();

		// INode
		public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseOver, MouseUp, OnFocus, OnBlur;
		public IAttributeCollection Attributes => throw No();
		public INodeList ChildNodes => throw No();
		public INode FirstChild => throw No();
		public INode LastChild => throw No();
		public string LocalName => throw No();
		public INode Next => throw No();
		public IDocument Owner => throw No();
		public INode Parent => throw No();
		public INode Previous => throw No();
		public NodeType Type => throw No();
		public string Value { get => throw No(); set => throw No(); }
		public IntPtr AccessibleObject => throw No();
		public INode InsertBefore(INode newChild, INode refChild) => throw No();
		public INode ReplaceChild(INode newChild, INode oldChild) => throw No();
		public INode RemoveChild(INode child) => throw No();
		public INode AppendChild(INode child) => throw No();
		public void FireEvent(string eventName) => throw No();
		public void AttachEventHandler(string eventName, EventHandler handler) => throw No();
		public void DetachEventHandler(string eventName, EventHandler handler) => throw No();
		public void AttachEventHandler(string eventName, Delegate handler) => throw No();
		public void DetachEventHandler(string eventName, Delegate handler) => throw No();
	}
}

using System;

// HtmlToken.cs -- HTML lexical token.
namespace SchemaProviderCommon.HTMLConverter
{
	#region HTMLTokenType
	/// <summary>
	/// Type of HTML token.
	/// </summary>
	internal enum HtmlTokenType
	{
		/// <summary>
		/// Starting of opening tag (&lt;).
		/// </summary>
		OpeningTagStart,

		/// <summary>
		/// Starting of closing tag (&lt;/).
		/// </summary>
		ClosingTagStart,

		/// <summary>
		/// Ending of tag (&gt;).
		/// </summary>
		TagEnd,

		/// <summary>
		/// Ending of empty tag (/&gt;)
		/// </summary>
		EmptyTagEnd,

		/// <summary>
		/// Equal sign (=).
		/// </summary>
		EqualSign,

		/// <summary>
		/// Name or symbol.
		/// </summary>
		Name,

		/// <summary>
		/// Atom value (entire string not enclosed in quotes).
		/// </summary>
		Atom,

		/// <summary>
		/// Text between tags.
		/// </summary>
		Text,

		/// <summary>
		/// Comment.
		/// </summary>
		Comment,

		/// <summary>
		/// End of input.
		/// </summary>
		EOF
	}
	#endregion
}

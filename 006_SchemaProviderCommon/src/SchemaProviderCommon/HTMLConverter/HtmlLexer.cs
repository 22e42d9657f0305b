using System;
using System.Text;

namespace SchemaProviderCommon.HTMLConverter
{
    /// <summary>
    /// Splits HTML text into tokens. Outside a tag everything up to the next tag is one Text
    /// token; a '&lt;' that is not followed by an HTML element name (as in "a &lt; b" or
    /// "d&lt;dmax") stays text. Inside a tag it
    /// gives the tag name and attribute names as Name, attribute values as Atom (quoted or not),
    /// EqualSign, and TagEnd or EmptyTagEnd. Comments, doctypes and processing instructions come
    /// out as one Comment token each.
    /// </summary>
    internal class HtmlLexer
    {
        private readonly string _input;
        private int _position;
        private bool _inTag;
        private bool _afterEqualSign;

        public HtmlLexer(string input)
        {
            _input = input ?? String.Empty;
            _position = 0;
        }

        /// <summary>
        /// Type of the token read by the last call to NextToken.
        /// </summary>
        public HtmlTokenType TokenType { get; private set; }

        /// <summary>
        /// Text of the token read by the last call to NextToken: the text, the name in lower case,
        /// or the attribute value without its quotes; empty for the other tokens.
        /// </summary>
        public string Value { get; private set; }

        public HtmlTokenType NextToken()
        {
            Value = String.Empty;
            if (_inTag)
                ReadInTag();
            else
                ReadOutsideTag();
            return TokenType;
        }

        private char Peek(int offset)
        {
            int index = _position + offset;
            return index < _input.Length ? _input[index] : '\0';
        }

        private void ReadOutsideTag()
        {
            if (_position >= _input.Length)
            {
                TokenType = HtmlTokenType.EOF;
                return;
            }

            if (_input[_position] == '<')
            {
                if (Peek(1) == '!' || Peek(1) == '?')
                {
                    ReadComment();
                    return;
                }
                if (IsElementName(1))
                {
                    _position++;
                    _inTag = true;
                    _afterEqualSign = false;
                    TokenType = HtmlTokenType.OpeningTagStart;
                    return;
                }
                if (Peek(1) == '/' && IsElementName(2))
                {
                    _position += 2;
                    _inTag = true;
                    _afterEqualSign = false;
                    TokenType = HtmlTokenType.ClosingTagStart;
                    return;
                }
            }

            // Text runs to the next '<' that starts a tag, comment or declaration.
            StringBuilder text = new StringBuilder();
            text.Append(_input[_position++]);
            while (_position < _input.Length)
            {
                char next = Peek(1);
                if (_input[_position] == '<' && (IsElementName(1) || (next == '/' && IsElementName(2)) || next == '!' || next == '?'))
                    break;
                text.Append(_input[_position++]);
            }
            Value = text.ToString();
            TokenType = HtmlTokenType.Text;
        }

        /// <summary>
        /// True when an HTML element name starts at the offset and ends the word.
        /// </summary>
        private bool IsElementName(int offset)
        {
            int start = _position + offset;
            int end = start;
            while (end < _input.Length && Char.IsLetterOrDigit(_input[end]))
                end++;
            char after = end < _input.Length ? _input[end] : '>';
            return (after == '>' || after == '/' || Char.IsWhiteSpace(after)) &&
                   HtmlToXamlConverter.KnownElements.Contains(_input.Substring(start, end - start).ToLowerInvariant());
        }

        private void ReadComment()
        {
            int end;
            if (String.CompareOrdinal(_input, _position, "<!--", 0, 4) == 0)
            {
                int close = _input.IndexOf("-->", Math.Min(_position + 4, _input.Length), StringComparison.Ordinal);
                int valueEnd = close < 0 ? _input.Length : close;
                Value = _input.Substring(Math.Min(_position + 4, valueEnd), Math.Max(0, valueEnd - _position - 4));
                end = close < 0 ? _input.Length : close + 3;
            }
            else
            {
                end = _input.IndexOf('>', _position);
                end = end < 0 ? _input.Length : end + 1;
                Value = _input.Substring(_position, end - _position);
            }
            _position = end;
            TokenType = HtmlTokenType.Comment;
        }

        private void ReadInTag()
        {
            while (_position < _input.Length && Char.IsWhiteSpace(_input[_position]))
                _position++;

            if (_position >= _input.Length)
            {
                _inTag = false;
                TokenType = HtmlTokenType.EOF;
                return;
            }

            char current = _input[_position];
            if (current == '>')
            {
                _position++;
                _inTag = false;
                TokenType = HtmlTokenType.TagEnd;
                return;
            }
            if (current == '/' && Peek(1) == '>')
            {
                _position += 2;
                _inTag = false;
                TokenType = HtmlTokenType.EmptyTagEnd;
                return;
            }
            if (current == '=')
            {
                _position++;
                _afterEqualSign = true;
                TokenType = HtmlTokenType.EqualSign;
                return;
            }
            if (current == '"' || current == '\'')
            {
                int end = _input.IndexOf(current, _position + 1);
                if (end < 0)
                    end = _input.Length;
                Value = _input.Substring(_position + 1, end - _position - 1);
                _position = Math.Min(end + 1, _input.Length);
                _afterEqualSign = false;
                TokenType = HtmlTokenType.Atom;
                return;
            }

            // An unquoted value runs to whitespace or '>'; a name also stops at '=' and '/'.
            int start = _position;
            bool isValue = _afterEqualSign;
            while (_position < _input.Length)
            {
                char c = _input[_position];
                if (Char.IsWhiteSpace(c) || c == '>')
                    break;
                if (!isValue && (c == '=' || (c == '/' && _position > start)))
                    break;
                _position++;
            }
            if (_position == start)
                _position++;
            _afterEqualSign = false;
            if (isValue)
            {
                Value = _input.Substring(start, _position - start);
                TokenType = HtmlTokenType.Atom;
            }
            else
            {
                Value = _input.Substring(start, _position - start).ToLowerInvariant();
                TokenType = HtmlTokenType.Name;
            }
        }
    }
}

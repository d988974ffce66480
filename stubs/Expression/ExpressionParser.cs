// Stand-in for the maker's math-expression library: tokenizer and recursive-descent parser.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace LANNOLOR.Math.Expression
{
    /// <summary>
    /// Parses expression text into an <see cref="ExpressionNode"/> tree and collects the variable
    /// names it uses. Stops at the first syntax error.
    /// </summary>
    internal class ExpressionParser
    {
        private enum TokenKind { Number, Text, Name, Identifier, Operator, LeftParen, RightParen, Comma, End }

        private struct Token
        {
            public TokenKind Kind;
            public string Text;
            public object Value;
            public int Position;
        }

        private sealed class ParseException : Exception
        {
            public ParseException(string message) : base(message) { }
        }

        private readonly string _text;
        private int _pos;
        private Token _current;

        public ExpressionParser(string text)
        {
            _text = text;
            VariableNames = new List<string>();
        }

        /// <summary>Distinct variable names in order of first appearance.</summary>
        public List<string> VariableNames { get; }

        public ExpressionNode ParseExpression(out ExpressionError error)
        {
            error = null;
            try
            {
                Next();
                if (_current.Kind == TokenKind.End)
                    throw new ParseException("The expression is empty");
                ExpressionNode root = ParseOr();
                if (_current.Kind != TokenKind.End)
                    throw Unexpected();
                return root;
            }
            catch (ParseException e)
            {
                error = new ExpressionError(e.Message);
                return null;
            }
        }

        private ExpressionNode ParseOr()
        {
            ExpressionNode left = ParseAnd();
            while (IsKeyword("OR") || IsOperator("||"))
            {
                Next();
                left = new BinaryNode("OR", left, ParseAnd());
            }
            return left;
        }

        private ExpressionNode ParseAnd()
        {
            ExpressionNode left = ParseNot();
            while (IsKeyword("AND") || IsOperator("&&"))
            {
                Next();
                left = new BinaryNode("AND", left, ParseNot());
            }
            return left;
        }

        private ExpressionNode ParseNot()
        {
            if (IsKeyword("NOT") || IsOperator("!"))
            {
                Next();
                return new UnaryNode("NOT", ParseNot());
            }
            return ParseComparison();
        }

        private ExpressionNode ParseComparison()
        {
            ExpressionNode left = ParseAdditive();
            if (_current.Kind == TokenKind.Operator)
            {
                string op = _current.Text;
                switch (op)
                {
                    case "=":
                    case "==":
                        op = "=";
                        break;
                    case "!=":
                    case "<>":
                        op = "<>";
                        break;
                    case "<":
                    case "<=":
                    case ">":
                    case ">=":
                        break;
                    default:
                        return left;
                }
                Next();
                return new BinaryNode(op, left, ParseAdditive());
            }
            return left;
        }

        private ExpressionNode ParseAdditive()
        {
            ExpressionNode left = ParseMultiplicative();
            while (IsOperator("+") || IsOperator("-"))
            {
                string op = _current.Text;
                Next();
                left = new BinaryNode(op, left, ParseMultiplicative());
            }
            return left;
        }

        private ExpressionNode ParseMultiplicative()
        {
            ExpressionNode left = ParseUnary();
            while (IsOperator("*") || IsOperator("/") || IsOperator("%"))
            {
                string op = _current.Text;
                Next();
                left = new BinaryNode(op, left, ParseUnary());
            }
            return left;
        }

        private ExpressionNode ParseUnary()
        {
            if (IsOperator("-") || IsOperator("+"))
            {
                string op = _current.Text;
                Next();
                return new UnaryNode(op, ParseUnary());
            }
            return ParsePower();
        }

        private ExpressionNode ParsePower()
        {
            ExpressionNode left = ParsePrimary();
            if (IsOperator("^"))
            {
                Next();
                // Right-associative: a^b^c is a^(b^c); the exponent may carry a sign.
                return new BinaryNode("^", left, ParseUnary());
            }
            return left;
        }

        private ExpressionNode ParsePrimary()
        {
            Token token = _current;
            switch (token.Kind)
            {
                case TokenKind.Number:
                case TokenKind.Text:
                    Next();
                    return new ConstantNode(token.Value);

                case TokenKind.Name:
                    Next();
                    return Variable(token.Text);

                case TokenKind.Identifier:
                    if (IsKeyword("TRUE") || IsKeyword("FALSE"))
                    {
                        Next();
                        return new ConstantNode(string.Equals(token.Text, "TRUE", StringComparison.OrdinalIgnoreCase));
                    }
                    if (IsKeyword("AND") || IsKeyword("OR") || IsKeyword("NOT"))
                        throw Unexpected();
                    Next();
                    if (_current.Kind != TokenKind.LeftParen)
                        return Variable(token.Text);
                    Next();
                    List<ExpressionNode> arguments = new List<ExpressionNode>();
                    if (_current.Kind != TokenKind.RightParen)
                    {
                        arguments.Add(ParseOr());
                        while (_current.Kind == TokenKind.Comma)
                        {
                            Next();
                            arguments.Add(ParseOr());
                        }
                    }
                    Expect(TokenKind.RightParen, ")");
                    return new FunctionNode(token.Text, arguments);

                case TokenKind.LeftParen:
                    Next();
                    ExpressionNode inner = ParseOr();
                    Expect(TokenKind.RightParen, ")");
                    return inner;

                default:
                    throw Unexpected();
            }
        }

        private ExpressionNode Variable(string name)
        {
            if (!VariableNames.Contains(name))
                VariableNames.Add(name);
            return new VariableNode(name);
        }

        private void Expect(TokenKind kind, string text)
        {
            if (_current.Kind != kind)
            {
                throw new ParseException(_current.Kind == TokenKind.End
                    ? "Missing '" + text + "' at end of expression"
                    : "Expected '" + text + "' but found '" + _current.Text + "' at position " + (_current.Position + 1));
            }
            Next();
        }

        private ParseException Unexpected()
        {
            if (_current.Kind == TokenKind.End)
                return new ParseException("Unexpected end of expression");
            return new ParseException("Unexpected '" + _current.Text + "' at position " + (_current.Position + 1));
        }

        private bool IsOperator(string op)
        {
            return _current.Kind == TokenKind.Operator && _current.Text == op;
        }

        private bool IsKeyword(string keyword)
        {
            return _current.Kind == TokenKind.Identifier && string.Equals(_current.Text, keyword, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Reads the next token into <see cref="_current"/>.</summary>
        private void Next()
        {
            while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
                _pos++;

            int start = _pos;
            if (_pos >= _text.Length)
            {
                _current = new Token { Kind = TokenKind.End, Text = string.Empty, Position = start };
                return;
            }

            char c = _text[_pos];
            if (char.IsDigit(c) || (c == '.' && _pos + 1 < _text.Length && char.IsDigit(_text[_pos + 1])))
            {
                while (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
                    _pos++;
                if (_pos < _text.Length && (_text[_pos] == 'e' || _text[_pos] == 'E'))
                {
                    int mark = _pos++;
                    if (_pos < _text.Length && (_text[_pos] == '+' || _text[_pos] == '-'))
                        _pos++;
                    if (_pos < _text.Length && char.IsDigit(_text[_pos]))
                    {
                        while (_pos < _text.Length && char.IsDigit(_text[_pos]))
                            _pos++;
                    }
                    else
                    {
                        _pos = mark;
                    }
                }
                string number = _text.Substring(start, _pos - start);
                double value;
                if (!double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    throw new ParseException("Invalid number '" + number + "' at position " + (start + 1));
                _current = new Token { Kind = TokenKind.Number, Text = number, Value = value, Position = start };
                return;
            }

            if (c == '\'' || c == '"')
            {
                // A doubled quote inside the literal stands for one quote character.
                StringBuilder sb = new StringBuilder();
                _pos++;
                while (true)
                {
                    if (_pos >= _text.Length)
                        throw new ParseException("Unterminated text starting at position " + (start + 1));
                    if (_text[_pos] == c)
                    {
                        if (_pos + 1 < _text.Length && _text[_pos + 1] == c)
                        {
                            sb.Append(c);
                            _pos += 2;
                            continue;
                        }
                        _pos++;
                        break;
                    }
                    sb.Append(_text[_pos++]);
                }
                _current = new Token { Kind = TokenKind.Text, Text = _text.Substring(start, _pos - start), Value = sb.ToString(), Position = start };
                return;
            }

            if (c == '[')
            {
                int close = _text.IndexOf(']', _pos + 1);
                if (close < 0)
                    throw new ParseException("Unterminated name starting at position " + (start + 1));
                string name = _text.Substring(_pos + 1, close - _pos - 1);
                if (name.Length == 0)
                    throw new ParseException("Empty name at position " + (start + 1));
                _pos = close + 1;
                _current = new Token { Kind = TokenKind.Name, Text = name, Position = start };
                return;
            }

            if (char.IsLetter(c) || c == '_')
            {
                while (_pos < _text.Length && (char.IsLetterOrDigit(_text[_pos]) || _text[_pos] == '_'))
                    _pos++;
                _current = new Token { Kind = TokenKind.Identifier, Text = _text.Substring(start, _pos - start), Position = start };
                return;
            }

            _pos++;
            switch (c)
            {
                case '(':
                    _current = new Token { Kind = TokenKind.LeftParen, Text = "(", Position = start };
                    return;
                case ')':
                    _current = new Token { Kind = TokenKind.RightParen, Text = ")", Position = start };
                    return;
                case ',':
                    _current = new Token { Kind = TokenKind.Comma, Text = ",", Position = start };
                    return;
                case '+':
                case '-':
                case '*':
                case '/':
                case '%':
                case '^':
                    _current = new Token { Kind = TokenKind.Operator, Text = c.ToString(), Position = start };
                    return;
                case '=':
                case '!':
                case '<':
                case '>':
                case '&':
                case '|':
                    string two = _pos < _text.Length ? new string(new[] { c, _text[_pos] }) : null;
                    if (two == "==" || two == "!=" || two == "<>" || two == "<=" || two == ">=" || two == "&&" || two == "||")
                    {
                        _pos++;
                        _current = new Token { Kind = TokenKind.Operator, Text = two, Position = start };
                        return;
                    }
                    if (c == '&' || c == '|')
                        break;
                    _current = new Token { Kind = TokenKind.Operator, Text = c.ToString(), Position = start };
                    return;
            }
            throw new ParseException("Unexpected character '" + c + "' at position " + (start + 1));
        }
    }
}

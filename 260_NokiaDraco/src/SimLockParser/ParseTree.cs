/*
 * The parse tree that Parser builds from a SIM lock file: nodes named after the grammar rules,
 * each holding the token range it covers, plus the syntax errors and skipped tokens of the run.
 */
using System;
using System.Collections.Generic;

namespace Nokia.Draco.SimLockParser
{
    internal class ParseError
    {
        public ParseError(string message, int code, int line, int col, int pos, int length)
        {
            this.Message = message;
            this.Code = code;
            this.Line = line;
            this.Column = col;
            this.Position = pos;
            this.Length = length;
        }

        public string Message { get; private set; }

        public int Code { get; private set; }

        public int Line { get; private set; }

        public int Column { get; private set; }

        public int Position { get; private set; }

        public int Length { get; private set; }
    }

    internal class ParseErrors : List<ParseError>
    {
    }

    internal class ParseNode
    {
        protected ParseNode(Token token, string text)
        {
            this.Token = token;
            this.Text = text;
            this.Nodes = new List<ParseNode>();
        }

        public ParseNode Parent { get; private set; }

        public Token Token { get; private set; }

        public string Text { get; private set; }

        public List<ParseNode> Nodes { get; private set; }

        public virtual ParseNode CreateNode(Token token, string text)
        {
            return new ParseNode(token, text) { Parent = this };
        }
    }

    internal class ParseTree : ParseNode
    {
        public ParseTree()
            : base(new Token(), "ParseTree")
        {
            this.Errors = new ParseErrors();
            this.Skipped = new List<Token>();
        }

        public ParseErrors Errors { get; private set; }

        public List<Token> Skipped { get; set; }
    }
}

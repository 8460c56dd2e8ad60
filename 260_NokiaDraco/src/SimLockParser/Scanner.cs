/*
 * The scanner of SIM lock files (SIMLOCK_IO_FILE_VERSION_V0.3): splits the text into the
 * terminals of the grammar that Parser follows. Keywords and values are upper-case words
 * (BLOCK ... END_BLOCK, LOCK ... END_LOCK, STATE = OPEN, ...), numbers are decimal, 0x hex or 0b
 * binary, strings are double-quoted; white space and '#' comments are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Nokia.Draco.SimLockParser
{
    internal enum TokenType
    {
        _NONE_ = 0,
        _UNDETERMINED_ = 1,

        // Non terminals
        Start,
        FileProperties,
        FileProperty,
        ConfigData,
        ProfileBits,
        Blocks,
        Block,
        BlockBody,
        BlockProperties,
        BlockProperty,
        AccessClass,
        BlockState,
        Locks,
        Lock,
        LockBody,
        LockProperties,
        LockProperty,
        State,
        SimPath,
        Criterion,
        Mask,
        ReadSpecification,
        UnitLength,
        Data,

        // Terminals
        header,
        eof,
        assign,
        _string,
        integer,
        hex,
        bin,
        config_data,
        profile_bits,
        block,
        end_block,
        access_class,
        block_state,
        not_discard,
        discard,
        permanent,
        must,
        _lock,
        end_lock,
        state,
        open,
        closed,
        auto,
        sim_path,
        criterion,
        bytewise_distinct_eq,
        bytewise_distinct_gte,
        bytewise_distinct_lte,
        bytewise_distinct_neq,
        nibblewise_distinct_eq,
        nibblewise_distinct_gte,
        nibblewise_distinct_lte,
        nibblewise_distinct_neq,
        bitwise_distinct_neq,
        bytewise_unified_gte,
        bytewise_unified_lte,
        bytewise_unified_neq,
        nibblewise_unified_gte,
        nibblewise_unified_lte,
        nibblewise_unified_neq,
        mask,
        read_specification,
        unit_length,
        data,
        whitespace,
        comment
    }

    internal class Token
    {
        public Token()
            : this(0, 0)
        {
        }

        public Token(int start, int end)
        {
            this.Type = TokenType._UNDETERMINED_;
            this.StartPos = start;
            this.EndPos = end;
            this.Text = string.Empty;
        }

        public TokenType Type { get; set; }

        public int StartPos { get; set; }

        public int EndPos { get; set; }

        public int Length
        {
            get { return this.EndPos - this.StartPos; }
        }

        public string Text { get; set; }

        /// <summary>
        /// Widens this token's range so that it covers the given token too.
        /// </summary>
        public void UpdateRange(Token token)
        {
            if (token.StartPos < this.StartPos)
            {
                this.StartPos = token.StartPos;
            }

            if (token.EndPos > this.EndPos)
            {
                this.EndPos = token.EndPos;
            }
        }

        public override string ToString()
        {
            return this.Text ?? this.Type.ToString();
        }
    }

    internal class Scanner
    {
        private readonly Dictionary<TokenType, Regex> patterns = new Dictionary<TokenType, Regex>();
        private readonly List<TokenType> skipList = new List<TokenType> { TokenType.whitespace, TokenType.comment };
        private string input;
        private int startPos;
        private Token lookAheadToken;

        public Scanner()
        {
            this.patterns[TokenType.header] = Pattern(Regex.Escape(Constants.HeaderText));
            this.patterns[TokenType.assign] = Pattern("=");
            this.patterns[TokenType._string] = Pattern("\"[^\"]*\"");
            this.patterns[TokenType.hex] = Pattern("0[xX][0-9A-Fa-f]+");
            this.patterns[TokenType.bin] = Pattern("0[bB][01]+");
            this.patterns[TokenType.integer] = Pattern("[0-9]+");
            this.patterns[TokenType.whitespace] = Pattern("\\s+");
            this.patterns[TokenType.comment] = Pattern("#[^\\n]*");
            foreach (TokenType keyword in Enum.GetValues(typeof(TokenType)))
            {
                if (keyword > TokenType.bin && keyword < TokenType.whitespace)
                {
                    this.patterns[keyword] = Pattern(keyword.ToString().TrimStart('_').ToUpperInvariant() + "\\b");
                }
            }

            this.Skipped = new List<Token>();
        }

        public List<Token> Skipped { get; private set; }

        public void Init(string text)
        {
            this.input = text;
            this.startPos = 0;
            this.lookAheadToken = null;
            this.Skipped = new List<Token>();
        }

        public Token GetToken(TokenType type)
        {
            return new Token(this.startPos, this.startPos) { Type = type, Text = string.Empty };
        }

        /// <summary>
        /// Reads the next token and moves past it.
        /// </summary>
        public Token Scan(params TokenType[] expectedTokens)
        {
            Token token = this.LookAhead(expectedTokens);
            this.lookAheadToken = null;
            this.startPos = token.EndPos;
            return token;
        }

        /// <summary>
        /// Returns the next token without moving past it: the longest match among the expected
        /// terminals (all terminals when none are given), after skipping white space and comments.
        /// </summary>
        public Token LookAhead(params TokenType[] expectedTokens)
        {
            if (this.lookAheadToken != null && this.lookAheadToken.Type != TokenType._UNDETERMINED_
                && expectedTokens.Contains(this.lookAheadToken.Type))
            {
                return this.lookAheadToken;
            }

            IEnumerable<TokenType> candidates = expectedTokens.Length > 0
                ? expectedTokens.Concat(this.skipList)
                : this.patterns.Keys;
            int position = this.startPos;
            Token token;
            while (true)
            {
                token = this.Match(position, candidates);
                if (!this.skipList.Contains(token.Type))
                {
                    break;
                }

                this.Skipped.Add(token);
                position = token.EndPos;
            }

            this.lookAheadToken = token;
            return token;
        }

        private static Regex Pattern(string pattern)
        {
            return new Regex("\\G(?:" + pattern + ")", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        }

        private Token Match(int position, IEnumerable<TokenType> candidates)
        {
            if (position >= this.input.Length)
            {
                return new Token(position, position) { Type = TokenType.eof, Text = string.Empty };
            }

            Token best = null;
            foreach (TokenType type in candidates)
            {
                Regex regex;
                if (!this.patterns.TryGetValue(type, out regex))
                {
                    continue;
                }

                Match match = regex.Match(this.input, position);
                if (match.Success && (best == null || match.Length > best.Length))
                {
                    best = new Token(position, position + match.Length) { Type = type, Text = match.Value };
                }
            }

            // Nothing expected matches: one character is returned as undetermined, so that the
            // parser reports it.
            return best ?? new Token(position, position + 1) { Type = TokenType._UNDETERMINED_, Text = this.input.Substring(position, 1) };
        }
    }
}

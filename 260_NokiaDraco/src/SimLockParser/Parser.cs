/*
 * Builds a parse tree from text by recursive descent: each private method handles one grammar
 * rule, written in the comment above it, by creating a node, attaching it to its parent, and then
 * either consuming terminals through the Scanner or calling the methods for its sub-rules. Control
 * runs from Parse through ParseStart down to leaf rules such as ParseData, and the scanner's
 * state, reset by Init, is shared by every rule as tokens are consumed. Mismatches are recorded as
 * ParseError entries on the current tree rather than thrown, and the failing rule stops early.
 * Callers must inspect the returned tree's Errors to learn whether the input matched.
 */
using System;

namespace Nokia.Draco.SimLockParser
{
	/// <summary>
	/// Every rule method follows one pattern. It builds a node from scanner.GetToken for the rule's
	/// own TokenType and adds the scanned tokens as child nodes in order, widening the node's range
	/// with each one. The parent's range is widened at the end of the rule's success path, and in
	/// choice rules also after the default error case. Error code 0x1001 means one named terminal
	/// was expected and not found; code 0x2 means a lookahead matched none of a rule's
	/// alternatives.
	/// </summary>
	internal class Parser
	{

		#region Constructors

		/// <summary>
		/// The scanner is kept for the parser's lifetime and reused by every Parse call, and each
		/// call re-initialises it with Init. One Parser can therefore parse many inputs in turn,
		/// but calls must not overlap, because the scanner and the tree field are shared.
		/// </summary>
		public Parser(Scanner scanner)
		{
            this.scanner = scanner;
		}

		#endregion

		/// <summary>
		/// Starts from a fresh ParseTree so that nodes and errors from an earlier call are not
		/// mixed into this result, then delegates to the two-argument overload.
		/// </summary>
		public ParseTree Parse(string input)
		{
            // Assigning the field here is repeated by the overload, which sets this.tree to the
            // same object.
            this.tree = new ParseTree();
            return this.Parse(input, tree);
		}

        /// <summary>
        /// Lets the caller supply the root tree. Nodes and errors are appended to whatever it
        /// already holds, since nothing here clears it, and the same tree object is returned.
        /// </summary>
        public ParseTree Parse(string input, ParseTree parseTree)
        {
            // Init must come first: every rule below calls Scan, LookAhead or GetToken on the
            // scanner, which would otherwise still hold the previous input.
            this.scanner.Init(input);
            // Set before parsing because every rule method records its errors through this.tree
            // rather than through a parameter.
            this.tree = parseTree;
            // The tree itself is passed as the root parent, so the Start node becomes its child,
            // and the tree's own range is widened only if the whole input parses through eof.
            this.ParseStart(tree);
            // Copied only after ParseStart returns, once the scanner has done all its work for
            // this input.
            this.tree.Skipped = this.scanner.Skipped;

            // Parse reports nothing beyond the tree, so success or failure is read from its Errors
            // list.
            return this.tree;
        }

        #region Nonterminal parsing

		// <Start> ::= header <FileProperties> <Blocks> eof
		private void ParseStart(ParseNode parent)
		{
		
			// <Start> ::= header <FileProperties> <Blocks> eof
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.Start), "Start");
			// Attached before any child is parsed, so even a failed parse leaves a Start node
			// holding whatever children were reached.
			parent.Nodes.Add(node);
		
			// The header must be the first token. Scan is given the expected type, but the
			// returned token's Type is still checked below, because this code handles a token of a
			// different type coming back.
			Token token = scanner.Scan(TokenType.header);
			// The child node is added even when the token has the wrong type, so the tree keeps
			// the unexpected token where it was found.
			ParseNode temp = node.CreateNode(token, token.ToString());
			// Each consumed token widens the Start node's range, so its span grows from the header
			// onward even if a later step fails.
			node.Token.UpdateRange(token);
			node.Nodes.Add(temp);
		
			// Without a header nothing else is parsed: file properties, blocks and the eof check
			// are all skipped, and only this one error is recorded. For input that begins with a
			// config_data token, the message ends with "Expected header", the enum name.
			if (token.Type != TokenType.header)
			{
				// Newlines are removed from the token text so that the message stays on one line;
				// StartPos and Length are taken from the offending token.
				this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.header, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
			}
			else
			{
				// At least one file property and at least one block are required, because both
				// callees use do-while loops that parse one item before checking the lookahead.
				ParseFileProperties(node);
				ParseBlocks(node);
				
				// After the last block the input must be at eof. Any trailing token that is not
				// another block ends the block loop and is reported here instead of being ignored.
				token = scanner.Scan(TokenType.eof);
				temp = node.CreateNode(token, token.ToString());
				node.Token.UpdateRange(token);
				node.Nodes.Add(temp);
				
				if (token.Type != TokenType.eof)
				{
					// The eof error is recorded after all blocks were already added to the tree,
					// so the tree still holds everything parsed before the trailing token.
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.eof, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
				}
				else
				{
					// Only this path widens the root's range; every failure above leaves the root
					// range as it was.
					parent.Token.UpdateRange(node.Token);
				}
			}
		}
		
		// <FileProperties> ::= <FileProperty> <FileProperties> | <FileProperty>
		private void ParseFileProperties(ParseNode parent)
		{
		
			// <FileProperties> ::= <FileProperty> <FileProperties> | <FileProperty>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.FileProperties), "FileProperties");
			// Added to the Start node between the header child and the Blocks node, matching the
			// order of the grammar.
			parent.Nodes.Add(node);
		
			Token token;
			// Because this is a do-while loop, ParseFileProperty always runs at least once. If the
			// token after the header is neither config_data nor profile_bits, that call records a
			// 0x2 error and the loop then ends.
			do
			{
				ParseFileProperty(node);
				// The lookahead decides whether another property follows, so properties may repeat
				// and mix in any order. For example, config_data, profile_bits, config_data loops
				// three times, and the following block token ends the loop.
				token = scanner.LookAhead(TokenType.config_data, TokenType.profile_bits);
			}
			while (token.Type == TokenType.config_data || token.Type == TokenType.profile_bits);
			
			// Runs even if some property failed, since this rule has no error path of its own.
			parent.Token.UpdateRange(node.Token);
		}
		
		// <FileProperty> ::= <ConfigData> |  <ProfileBits>
		private void ParseFileProperty(ParseNode parent)
		{
		
			// <FileProperty> ::= <ConfigData> |  <ProfileBits>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.FileProperty), "FileProperty");
			parent.Nodes.Add(node);
		
			// Peeks at the next token, limited to the two tokens that can start this rule; the
			// chosen sub-rule then scans that same token type itself.
			Token token = scanner.LookAhead(TokenType.config_data, TokenType.profile_bits); 
			// Each case delegates fully; this method never scans a token directly.
			switch (token.Type)
			{
				case TokenType.config_data:
					ParseConfigData(node);
					break;
				case TokenType.profile_bits:
					ParseProfileBits(node);
					break;
				default:
					// Recorded with code 0x2 and no expected name, because either of two tokens
					// would have been valid here. No Scan is made, so the enclosing loop's
					// lookahead sees the same token and stops.
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found.", 0x2, 0, token.StartPos, token.StartPos, token.Length));
					break;
			}
			
			// Also runs after the default case, so the parent's range still grows even when no
			// alternative matched.
			parent.Token.UpdateRange(node.Token);
		}
		
		// <ConfigData> ::= config_data '=' <String>
		private void ParseConfigData(ParseNode parent)
		{
		
			// <ConfigData> ::= config_data '=' <String>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.ConfigData), "ConfigData");
			parent.Nodes.Add(node);
		
			// Scans the keyword, then '=', then a string, in that order. The first mismatch
			// records a 0x1001 error and skips the remaining steps. For config_data followed by
			// '=' and an integer, the string check fails, and the node keeps all three scanned
			// tokens as children, the last being the integer.
			Token token = scanner.Scan(TokenType.config_data);
			ParseNode temp = node.CreateNode(token, token.ToString());
			node.Token.UpdateRange(token);
			node.Nodes.Add(temp);
		
			// Reachable only if the rule is entered without config_data next, which the lookahead
			// in ParseFileProperty normally prevents.
			if (token.Type != TokenType.config_data)
			{
				this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.config_data, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
			}
			else
			{
				// Scanned only after the keyword matched, so a missing keyword never also produces
				// an '=' error.
				token = scanner.Scan(TokenType.assign);
				temp = node.CreateNode(token, token.ToString());
				node.Token.UpdateRange(token);
				node.Nodes.Add(temp);
				
				if (token.Type != TokenType.assign)
				{
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.assign, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
				}
				else
				{
					// The value must be a string token; the integer, hex and bin forms accepted by
					// other rules are rejected here.
					token = scanner.Scan(TokenType._string);
					temp = node.CreateNode(token, token.ToString());
					node.Token.UpdateRange(token);
					node.Nodes.Add(temp);
					
					if (token.Type != TokenType._string)
					{
						this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType._string, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
					}
					else
					{
						// Only a complete keyword, '=', string sequence widens the parent's range;
						// any earlier mismatch leaves the parent span unchanged.
						parent.Token.UpdateRange(node.Token);
					}
				}
			}
		}
		
		// <ProfileBits> ::= profile_bits '=' <String>
		private void ParseProfileBits(ParseNode parent)
		{
		
			// <ProfileBits> ::= profile_bits '=' <String>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.ProfileBits), "ProfileBits");
			parent.Nodes.Add(node);
		
			// Same three-step shape as ParseConfigData (keyword, '=', string), differing only in
			// the leading terminal and the node's name.
			Token token = scanner.Scan(TokenType.profile_bits);
			ParseNode temp = node.CreateNode(token, token.ToString());
			node.Token.UpdateRange(token);
			node.Nodes.Add(temp);
		
			if (token.Type != TokenType.profile_bits)
			{
				this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.profile_bits, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
			}
			else
			{
				token = scanner.Scan(TokenType.assign);
				temp = node.CreateNode(token, token.ToString());
				node.Token.UpdateRange(token);
				node.Nodes.Add(temp);
				
				if (token.Type != TokenType.assign)
				{
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.assign, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
				}
				else
				{
					token = scanner.Scan(TokenType._string);
					temp = node.CreateNode(token, token.ToString());
					node.Token.UpdateRange(token);
					node.Nodes.Add(temp);
					
					if (token.Type != TokenType._string)
					{
						// A failed value check leaves the ProfileBits node in the tree with its
						// error, but the FileProperty parent's range is not widened.
						this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType._string, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
					}
					else
					{
						parent.Token.UpdateRange(node.Token);
					}
				}
			}
		}
		
		// <Blocks> ::= <Block> | <Block> <Blocks>
		private void ParseBlocks(ParseNode parent)
		{
		
			// <Blocks> ::= <Block> | <Block> <Blocks>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.Blocks), "Blocks");
			// Attached after FileProperties, so blocks always follow all file properties in the
			// tree.
			parent.Nodes.Add(node);
		
			Token token;
			do
			{
				// At least one block is parsed even if the next token is not block, in which case
				// ParseBlock reports "Expected block" with code 0x1001.
				ParseBlock(node);
				// Only a block token continues the loop; any other token returns control to
				// ParseStart, which then demands eof.
				token = scanner.LookAhead(TokenType.block);
			}
			while (token.Type == TokenType.block);
			
			parent.Token.UpdateRange(node.Token);
		}
		
		// <Block> ::= block <BlockBody> end_block
		private void ParseBlock(ParseNode parent)
		{
		
			// <Block> ::= block <BlockBody> end_block
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.Block), "Block");
			parent.Nodes.Add(node);
		
			// Scanned with the expected type, then checked, as in every terminal step.
			Token token = scanner.Scan(TokenType.block);
			ParseNode temp = node.CreateNode(token, token.ToString());
			node.Token.UpdateRange(token);
			node.Nodes.Add(temp);
		
			if (token.Type != TokenType.block)
			{
				this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.block, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
			}
			else
			{
				// The body is parsed between the block and end_block tokens, so all of its
				// properties and locks must end before end_block is scanned.
				ParseBlockBody(node);
				
				// Scanned whether or not the body reported errors, so one bad token inside a block
				// can also produce an end_block error here.
				token = scanner.Scan(TokenType.end_block);
				temp = node.CreateNode(token, token.ToString());
				node.Token.UpdateRange(token);
				node.Nodes.Add(temp);
				
				if (token.Type != TokenType.end_block)
				{
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.end_block, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
				}
				else
				{
					// A block whose body had errors but which still closed with end_block reaches
					// this line and widens the Blocks range.
					parent.Token.UpdateRange(node.Token);
				}
			}
		}
		
		// <BlockBody> ::= <BlockProperties> <Locks>
		private void ParseBlockBody(ParseNode parent)
		{
		
			// <BlockBody> ::= <BlockProperties> <Locks>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.BlockBody), "BlockBody");
			// Holds the two sub-lists as separate children, properties first and locks second.
			parent.Nodes.Add(node);
		
			// The order is fixed: every block property comes before any lock. At least one of each
			// is required, because both callees use do-while loops.
			ParseBlockProperties(node);
			ParseLocks(node);
		
			// No error path exists at this level; failures are recorded inside the two callees.
			parent.Token.UpdateRange(node.Token);
		}
		
		// <BlockProperties> ::= <BlockProperty> <BlockProperties> | <BlockProperty>
		private void ParseBlockProperties(ParseNode parent)
		{
		
			// <BlockProperties> ::= <BlockProperty> <BlockProperties> | <BlockProperty>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.BlockProperties), "BlockProperties");
			parent.Nodes.Add(node);
		
			Token token;
			do
			{
				ParseBlockProperty(node);
				// Continues while the next token is access_class or block_state, so both may
				// repeat and mix in any order. The first lock token ends the loop.
				token = scanner.LookAhead(TokenType.access_class, TokenType.block_state);
			}
			while (token.Type == TokenType.access_class || token.Type == TokenType.block_state);
			
			parent.Token.UpdateRange(node.Token);
		}
		
		// <BlockProperty> ::= <AccessClass> |
		//                    <BlockState>
		private void ParseBlockProperty(ParseNode parent)
		{
		
			// <BlockProperty> ::= <AccessClass> |  <BlockState>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.BlockProperty), "BlockProperty");
			parent.Nodes.Add(node);
		
			// The same two-way choice as ParseFileProperty, dispatching on access_class or
			// block_state.
			Token token = scanner.LookAhead(TokenType.access_class, TokenType.block_state); 
			switch (token.Type)
			{
				case TokenType.access_class:
					ParseAccessClass(node);
					break;
				case TokenType.block_state:
					ParseBlockState(node);
					break;
				default:
					// No alternative matched and nothing is scanned, so the property loop above
					// stops on the same token, and ParseLocks then meets it.
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found.", 0x2, 0, token.StartPos, token.StartPos, token.Length));
					break;
			}
			
			parent.Token.UpdateRange(node.Token);
		}
		
		// <AccessClass> ::= access_class '=' <AccessClassValue>
		private void ParseAccessClass(ParseNode parent)
		{
		
			// <AccessClass> ::= access_class '=' <AccessClassValue>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.AccessClass), "AccessClass");
			parent.Nodes.Add(node);
		
			// Keyword first; the value is only scanned once the keyword and '=' have both matched.
			Token token = scanner.Scan(TokenType.access_class);
			ParseNode temp = node.CreateNode(token, token.ToString());
			node.Token.UpdateRange(token);
			node.Nodes.Add(temp);
		
			if (token.Type != TokenType.access_class)
			{
				this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.access_class, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
			}
			else
			{
				token = scanner.Scan(TokenType.assign);
				temp = node.CreateNode(token, token.ToString());
				node.Token.UpdateRange(token);
				node.Nodes.Add(temp);
				
				if (token.Type != TokenType.assign)
				{
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.assign, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
				}
				else
				{
					// The value may be written as integer, hex or bin. The lookahead picks which
					// terminal to scan, and all three branches are handled alike.
					token = scanner.LookAhead(TokenType.integer, TokenType.hex, TokenType.bin); 
					switch (token.Type)
					{
						case TokenType.integer:
							token = scanner.Scan(TokenType.integer);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							// This check fails only if Scan returns a type other than the one
							// LookAhead reported. The return then skips the parent's range update
							// below.
							if (token.Type != TokenType.integer)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.integer, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.hex:
							token = scanner.Scan(TokenType.hex);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.hex)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.hex, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.bin:
							token = scanner.Scan(TokenType.bin);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.bin)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.bin, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						default:
							// None of the three numeric forms follows '=', so code 0x2 is recorded
							// and no value token is added to the node.
							this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found.", 0x2, 0, token.StartPos, token.StartPos, token.Length));
							break;
					}
					
					// Reached after a successful branch or after the default error. Unlike the
					// early returns above, the default path still widens the parent's range.
					parent.Token.UpdateRange(node.Token);
				}
			}
		}
		
		// <BlockState> ::= block_state '=' <BlockStateValue>
		private void ParseBlockState(ParseNode parent)
		{
		
			// <BlockState> ::= block_state '=' <BlockStateValue>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.BlockState), "BlockState");
			parent.Nodes.Add(node);
		
			// Same opening as the other property rules: keyword, then '=', and only then the value
			// choice.
			Token token = scanner.Scan(TokenType.block_state);
			ParseNode temp = node.CreateNode(token, token.ToString());
			node.Token.UpdateRange(token);
			node.Nodes.Add(temp);
		
			if (token.Type != TokenType.block_state)
			{
				this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.block_state, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
			}
			else
			{
				token = scanner.Scan(TokenType.assign);
				temp = node.CreateNode(token, token.ToString());
				node.Token.UpdateRange(token);
				node.Nodes.Add(temp);
				
				if (token.Type != TokenType.assign)
				{
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.assign, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
				}
				else
				{
					// Four value keywords are accepted. Each branch scans the one chosen by the
					// lookahead and adds it as the node's third child.
					token = scanner.LookAhead(TokenType.not_discard, TokenType.discard, TokenType.permanent, TokenType.must); 
					switch (token.Type)
					{
						case TokenType.not_discard:
							token = scanner.Scan(TokenType.not_discard);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.not_discard)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.not_discard, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								// Early return: the node keeps the mismatched token as a child,
								// but the parent's range is not widened.
								return;
							}
							break;
						case TokenType.discard:
							token = scanner.Scan(TokenType.discard);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.discard)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.discard, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.permanent:
							token = scanner.Scan(TokenType.permanent);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.permanent)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.permanent, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.must:
							token = scanner.Scan(TokenType.must);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.must)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.must, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						default:
							// Any other token after '=' is reported with code 0x2, and the
							// BlockState node is left with only two children.
							this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found.", 0x2, 0, token.StartPos, token.StartPos, token.Length));
							break;
					}
					
					// Widens the BlockProperty node; that node in turn widens BlockProperties when
					// ParseBlockProperty returns.
					parent.Token.UpdateRange(node.Token);
				}
			}
		}
		
		// <Locks> ::= <Lock> <Locks> | <Lock>
		private void ParseLocks(ParseNode parent)
		{
		
			// <Locks> ::= <Lock> <Locks> | <Lock>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.Locks), "Locks");
			// Attached after BlockProperties inside the same BlockBody node.
			parent.Nodes.Add(node);
		
			Token token;
			do
			{
				// At least one lock per block, since the loop body runs before the first
				// lookahead.
				ParseLock(node);
				// Loops while the next token is lock. For a body with two lock sections the loop
				// runs twice, and the following end_block stops it.
				token = scanner.LookAhead(TokenType._lock);
			}
			while (token.Type == TokenType._lock);
			
			parent.Token.UpdateRange(node.Token);
		}
		
		// <Lock> ::= lock <LockBody> end_lock
		private void ParseLock(ParseNode parent)
		{
		
			// <Lock> ::= lock <LockBody> end_lock
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.Lock), "Lock");
			parent.Nodes.Add(node);
		
			// Every lock opens with the lock token and must close with end_lock.
			Token token = scanner.Scan(TokenType._lock);
			ParseNode temp = node.CreateNode(token, token.ToString());
			node.Token.UpdateRange(token);
			node.Nodes.Add(temp);
		
			if (token.Type != TokenType._lock)
			{
				this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType._lock, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
			}
			else
			{
				// Parsed between lock and end_lock, so every property of this lock belongs to this
				// node.
				ParseLockBody(node);
				
				// A property keyword unknown to the lookahead ends the property loop and is then
				// reported here as the unexpected token in place of end_lock.
				token = scanner.Scan(TokenType.end_lock);
				temp = node.CreateNode(token, token.ToString());
				node.Token.UpdateRange(token);
				node.Nodes.Add(temp);
				
				if (token.Type != TokenType.end_lock)
				{
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.end_lock, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
				}
				else
				{
					// Only a lock closed by end_lock widens the Locks range.
					parent.Token.UpdateRange(node.Token);
				}
			}
		}
		
		// <LockBody> ::= <LockProperties>
		private void ParseLockBody(ParseNode parent)
		{
		
			// <LockBody> ::= <LockProperties>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.LockBody), "LockBody");
			parent.Nodes.Add(node);
		
			// The body has exactly one sub-rule, so the LockBody level only adds a node to the
			// tree.
			ParseLockProperties(node);
		
			parent.Token.UpdateRange(node.Token);
		}
		
		// <LockProperties> ::= <LockProperty> <LockProperties> | <LockProperty>
		private void ParseLockProperties(ParseNode parent)
		{
		
			// <LockProperties> ::= <LockProperty> <LockProperties> | <LockProperty>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.LockProperties), "LockProperties");
			parent.Nodes.Add(node);
		
			Token token;
			do
			{
				ParseLockProperty(node);
				// Seven keywords can start a lock property, in any order and with repeats. For
				// state, mask, data the loop runs three times, and the end_lock that follows stops
				// it.
				token = scanner.LookAhead(TokenType.state, TokenType.sim_path, TokenType.criterion, TokenType.mask, TokenType.read_specification, TokenType.unit_length, TokenType.data);
			}
			while (token.Type == TokenType.state || token.Type == TokenType.sim_path || token.Type == TokenType.criterion || token.Type == TokenType.mask || token.Type == TokenType.read_specification || token.Type == TokenType.unit_length || token.Type == TokenType.data);
			
			parent.Token.UpdateRange(node.Token);
		}
		
		// <LockProperty> ::= <State> |
		//                   <SimPath> |
		//                   <Criterion> |
		//                   <Mask>  |
		//                   <ReadSpecification> |
		//                   <UnitLength> |
		//                   <Data>
		private void ParseLockProperty(ParseNode parent)
		{
		
			// <LockProperty> ::= <State> |  <SimPath> |  <Criterion> |  <Mask> | <ReadSpecification> |  <UnitLength> |  <Data>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.LockProperty), "LockProperty");
			parent.Nodes.Add(node);
		
			// Dispatches to one of seven sub-rules on the next token. This list matches the
			// lookahead list in ParseLockProperties, so the loop and the switch agree on which
			// tokens continue.
			Token token = scanner.LookAhead(TokenType.state, TokenType.sim_path, TokenType.criterion, TokenType.mask, TokenType.read_specification, TokenType.unit_length, TokenType.data); 
			switch (token.Type)
			{
				case TokenType.state:
					ParseState(node);
					break;
				case TokenType.sim_path:
					ParseSimPath(node);
					break;
				case TokenType.criterion:
					ParseCriterion(node);
					break;
				case TokenType.mask:
					ParseMask(node);
					break;
				case TokenType.read_specification:
					ParseReadSpecification(node);
					break;
				case TokenType.unit_length:
					ParseUnitLength(node);
					break;
				case TokenType.data:
					ParseData(node);
					break;
				default:
					// Nothing is scanned, so after this error the loop in ParseLockProperties ends
					// and ParseLock meets the same token when it expects end_lock.
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found.", 0x2, 0, token.StartPos, token.StartPos, token.Length));
					break;
			}
			
			parent.Token.UpdateRange(node.Token);
		}
		
		// <State> ::= state '=' <StateValue>
		private void ParseState(ParseNode parent)
		{
		
			// <State> ::= state '=' <StateValue>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.State), "State");
			parent.Nodes.Add(node);
		
			// The keyword must match before '=' and the value are attempted.
			Token token = scanner.Scan(TokenType.state);
			ParseNode temp = node.CreateNode(token, token.ToString());
			node.Token.UpdateRange(token);
			node.Nodes.Add(temp);
		
			if (token.Type != TokenType.state)
			{
				this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.state, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
			}
			else
			{
				token = scanner.Scan(TokenType.assign);
				temp = node.CreateNode(token, token.ToString());
				node.Token.UpdateRange(token);
				node.Nodes.Add(temp);
				
				if (token.Type != TokenType.assign)
				{
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.assign, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
				}
				else
				{
					// Accepts one of three keyword values after '='. Any other token takes the
					// default branch below.
					token = scanner.LookAhead(TokenType.open, TokenType.closed, TokenType.auto); 
					switch (token.Type)
					{
						case TokenType.open:
							token = scanner.Scan(TokenType.open);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.open)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.open, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.closed:
							token = scanner.Scan(TokenType.closed);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.closed)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.closed, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.auto:
							token = scanner.Scan(TokenType.auto);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.auto)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.auto, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						default:
							this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found.", 0x2, 0, token.StartPos, token.StartPos, token.Length));
							break;
					}
					
					// Reached after a successful value or after the default error, so in both
					// cases the LockProperty node's range grows.
					parent.Token.UpdateRange(node.Token);
				}
			}
		}
		
		// <SimPath> ::= sim_path '=' <String>
		private void ParseSimPath(ParseNode parent)
		{
		
			// <SimPath> ::= sim_path '=' <String>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.SimPath), "SimPath");
			parent.Nodes.Add(node);
		
			// Same shape as ParseConfigData: keyword, '=', then a string value.
			Token token = scanner.Scan(TokenType.sim_path);
			ParseNode temp = node.CreateNode(token, token.ToString());
			node.Token.UpdateRange(token);
			node.Nodes.Add(temp);
		
			if (token.Type != TokenType.sim_path)
			{
				this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.sim_path, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
			}
			else
			{
				token = scanner.Scan(TokenType.assign);
				temp = node.CreateNode(token, token.ToString());
				node.Token.UpdateRange(token);
				node.Nodes.Add(temp);
				
				if (token.Type != TokenType.assign)
				{
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.assign, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
				}
				else
				{
					token = scanner.Scan(TokenType._string);
					temp = node.CreateNode(token, token.ToString());
					node.Token.UpdateRange(token);
					node.Nodes.Add(temp);
					
					if (token.Type != TokenType._string)
					{
						this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType._string, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
					}
					else
					{
						// Widened only when the string was found, so a SimPath with a wrong value
						// leaves the LockProperty range unchanged.
						parent.Token.UpdateRange(node.Token);
					}
				}
			}
		}
		
		// <Criterion> ::= criterion '=' <CriterionValue>
		private void ParseCriterion(ParseNode parent)
		{
		
			// <Criterion> ::= criterion '=' <CriterionValue>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.Criterion), "Criterion");
			parent.Nodes.Add(node);
		
			// Keyword, then '=', then one of the criterion value keywords.
			Token token = scanner.Scan(TokenType.criterion);
			ParseNode temp = node.CreateNode(token, token.ToString());
			node.Token.UpdateRange(token);
			node.Nodes.Add(temp);
		
			if (token.Type != TokenType.criterion)
			{
				this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.criterion, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
			}
			else
			{
				token = scanner.Scan(TokenType.assign);
				temp = node.CreateNode(token, token.ToString());
				node.Token.UpdateRange(token);
				node.Nodes.Add(temp);
				
				if (token.Type != TokenType.assign)
				{
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.assign, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
				}
				else
				{
					// Fifteen value keywords are accepted, and the switch below has one case for
					// each. A value outside this list reaches the default case with code 0x2.
					token = scanner.LookAhead(TokenType.bytewise_distinct_eq, TokenType.bytewise_distinct_gte, TokenType.bytewise_distinct_lte, TokenType.bytewise_distinct_neq, TokenType.nibblewise_distinct_eq, TokenType.nibblewise_distinct_gte, TokenType.nibblewise_distinct_lte, TokenType.nibblewise_distinct_neq, TokenType.bitwise_distinct_neq, TokenType.bytewise_unified_gte, TokenType.bytewise_unified_lte, TokenType.bytewise_unified_neq, TokenType.nibblewise_unified_gte, TokenType.nibblewise_unified_lte, TokenType.nibblewise_unified_neq); 
					switch (token.Type)
					{
						case TokenType.bytewise_distinct_eq:
							token = scanner.Scan(TokenType.bytewise_distinct_eq);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.bytewise_distinct_eq)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.bytewise_distinct_eq, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								// As in every branch, the wrong token stays in the tree as a
								// child, and the return skips widening the parent.
								return;
							}
							break;
						case TokenType.bytewise_distinct_gte:
							token = scanner.Scan(TokenType.bytewise_distinct_gte);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.bytewise_distinct_gte)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.bytewise_distinct_gte, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.bytewise_distinct_lte:
							token = scanner.Scan(TokenType.bytewise_distinct_lte);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.bytewise_distinct_lte)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.bytewise_distinct_lte, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.bytewise_distinct_neq:
							token = scanner.Scan(TokenType.bytewise_distinct_neq);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.bytewise_distinct_neq)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.bytewise_distinct_neq, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.nibblewise_distinct_eq:
							token = scanner.Scan(TokenType.nibblewise_distinct_eq);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.nibblewise_distinct_eq)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.nibblewise_distinct_eq, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.nibblewise_distinct_gte:
							token = scanner.Scan(TokenType.nibblewise_distinct_gte);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.nibblewise_distinct_gte)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.nibblewise_distinct_gte, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.nibblewise_distinct_lte:
							token = scanner.Scan(TokenType.nibblewise_distinct_lte);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.nibblewise_distinct_lte)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.nibblewise_distinct_lte, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.nibblewise_distinct_neq:
							token = scanner.Scan(TokenType.nibblewise_distinct_neq);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.nibblewise_distinct_neq)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.nibblewise_distinct_neq, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.bitwise_distinct_neq:
							token = scanner.Scan(TokenType.bitwise_distinct_neq);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.bitwise_distinct_neq)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.bitwise_distinct_neq, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.bytewise_unified_gte:
							token = scanner.Scan(TokenType.bytewise_unified_gte);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.bytewise_unified_gte)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.bytewise_unified_gte, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.bytewise_unified_lte:
							token = scanner.Scan(TokenType.bytewise_unified_lte);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.bytewise_unified_lte)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.bytewise_unified_lte, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.bytewise_unified_neq:
							token = scanner.Scan(TokenType.bytewise_unified_neq);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.bytewise_unified_neq)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.bytewise_unified_neq, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.nibblewise_unified_gte:
							token = scanner.Scan(TokenType.nibblewise_unified_gte);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.nibblewise_unified_gte)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.nibblewise_unified_gte, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.nibblewise_unified_lte:
							token = scanner.Scan(TokenType.nibblewise_unified_lte);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.nibblewise_unified_lte)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.nibblewise_unified_lte, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.nibblewise_unified_neq:
							token = scanner.Scan(TokenType.nibblewise_unified_neq);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.nibblewise_unified_neq)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.nibblewise_unified_neq, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						default:
							// None of the fifteen keywords follows '=', so no value child is
							// added.
							this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found.", 0x2, 0, token.StartPos, token.StartPos, token.Length));
							break;
					}
					
					// Widens the LockProperty node after either a matched value or the default
					// error.
					parent.Token.UpdateRange(node.Token);
				}
			}
		}
		
		// <Mask> ::= mask '=' <MaskValue>
		private void ParseMask(ParseNode parent)
		{
		
			// <Mask> ::= mask '=' <MaskValue>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.Mask), "Mask");
			parent.Nodes.Add(node);
		
			// Keyword, then '=', then a numeric value in one of three notations.
			Token token = scanner.Scan(TokenType.mask);
			ParseNode temp = node.CreateNode(token, token.ToString());
			node.Token.UpdateRange(token);
			node.Nodes.Add(temp);
		
			if (token.Type != TokenType.mask)
			{
				this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.mask, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
			}
			else
			{
				token = scanner.Scan(TokenType.assign);
				temp = node.CreateNode(token, token.ToString());
				node.Token.UpdateRange(token);
				node.Nodes.Add(temp);
				
				if (token.Type != TokenType.assign)
				{
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.assign, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
				}
				else
				{
					// The same integer, hex or bin choice as ParseAccessClass, with identical
					// branch handling.
					token = scanner.LookAhead(TokenType.integer, TokenType.hex, TokenType.bin); 
					switch (token.Type)
					{
						case TokenType.integer:
							token = scanner.Scan(TokenType.integer);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.integer)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.integer, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.hex:
							token = scanner.Scan(TokenType.hex);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.hex)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.hex, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.bin:
							token = scanner.Scan(TokenType.bin);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.bin)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.bin, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						default:
							this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found.", 0x2, 0, token.StartPos, token.StartPos, token.Length));
							break;
					}
					
					// Reached after the default error as well, unlike the early returns inside the
					// branches.
					parent.Token.UpdateRange(node.Token);
				}
			}
		}
		
		// <ReadSpecification> ::= read_specification '=' <ReadSpecificationValue>
		private void ParseReadSpecification(ParseNode parent)
		{
		
			// <ReadSpecification> ::= read_specification '=' <ReadSpecificationValue>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.ReadSpecification), "ReadSpecification");
			parent.Nodes.Add(node);
		
			// Follows the same keyword, '=', numeric value pattern as ParseMask.
			Token token = scanner.Scan(TokenType.read_specification);
			ParseNode temp = node.CreateNode(token, token.ToString());
			node.Token.UpdateRange(token);
			node.Nodes.Add(temp);
		
			if (token.Type != TokenType.read_specification)
			{
				this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.read_specification, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
			}
			else
			{
				token = scanner.Scan(TokenType.assign);
				temp = node.CreateNode(token, token.ToString());
				node.Token.UpdateRange(token);
				node.Nodes.Add(temp);
				
				if (token.Type != TokenType.assign)
				{
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.assign, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
				}
				else
				{
					// Each notation is scanned as its own terminal type, so the tree records which
					// form was written.
					token = scanner.LookAhead(TokenType.integer, TokenType.hex, TokenType.bin); 
					switch (token.Type)
					{
						case TokenType.integer:
							token = scanner.Scan(TokenType.integer);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.integer)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.integer, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.hex:
							token = scanner.Scan(TokenType.hex);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.hex)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.hex, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.bin:
							token = scanner.Scan(TokenType.bin);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.bin)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.bin, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						default:
							this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found.", 0x2, 0, token.StartPos, token.StartPos, token.Length));
							break;
					}
					
					// The parent's range grows here unless a branch returned early on a type
					// mismatch.
					parent.Token.UpdateRange(node.Token);
				}
			}
		}
		
		// <UnitLength> ::= unit_length '=' <UnitLengthValue>
		private void ParseUnitLength(ParseNode parent)
		{
		
			// <UnitLength> ::= unit_length '=' <UnitLengthValue>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.UnitLength), "UnitLength");
			parent.Nodes.Add(node);
		
			// Another numeric property, with the same three accepted notations.
			Token token = scanner.Scan(TokenType.unit_length);
			ParseNode temp = node.CreateNode(token, token.ToString());
			node.Token.UpdateRange(token);
			node.Nodes.Add(temp);
		
			if (token.Type != TokenType.unit_length)
			{
				this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.unit_length, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
			}
			else
			{
				token = scanner.Scan(TokenType.assign);
				temp = node.CreateNode(token, token.ToString());
				node.Token.UpdateRange(token);
				node.Nodes.Add(temp);
				
				if (token.Type != TokenType.assign)
				{
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.assign, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
				}
				else
				{
					// The lookahead again limits the candidates to integer, hex and bin.
					token = scanner.LookAhead(TokenType.integer, TokenType.hex, TokenType.bin); 
					switch (token.Type)
					{
						case TokenType.integer:
							token = scanner.Scan(TokenType.integer);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.integer)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.integer, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.hex:
							token = scanner.Scan(TokenType.hex);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.hex)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.hex, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						case TokenType.bin:
							token = scanner.Scan(TokenType.bin);
							temp = node.CreateNode(token, token.ToString());
							node.Token.UpdateRange(token);
							node.Nodes.Add(temp);
							
							if (token.Type != TokenType.bin)
							{
								this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.bin, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
								return;
							}
							break;
						default:
							this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found.", 0x2, 0, token.StartPos, token.StartPos, token.Length));
							break;
					}
					
					// This is the last numeric rule; its range handling matches ParseMask and
					// ParseReadSpecification.
					parent.Token.UpdateRange(node.Token);
				}
			}
		}
		
		// <Data> ::= data '=' <String>
		private void ParseData(ParseNode parent)
		{
		
			// <Data> ::= data '=' <String>
			ParseNode node = parent.CreateNode(scanner.GetToken(TokenType.Data), "Data");
			parent.Nodes.Add(node);
		
			// A keyword, '=', string rule, like ParseSimPath.
			Token token = scanner.Scan(TokenType.data);
			ParseNode temp = node.CreateNode(token, token.ToString());
			node.Token.UpdateRange(token);
			node.Nodes.Add(temp);
		
			if (token.Type != TokenType.data)
			{
				this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.data, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
			}
			else
			{
				token = scanner.Scan(TokenType.assign);
				temp = node.CreateNode(token, token.ToString());
				node.Token.UpdateRange(token);
				node.Nodes.Add(temp);
				
				if (token.Type != TokenType.assign)
				{
					this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType.assign, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
				}
				else
				{
					// Only a string is accepted for the value; numeric forms fail here with a
					// 0x1001 error naming _string.
					token = scanner.Scan(TokenType._string);
					temp = node.CreateNode(token, token.ToString());
					node.Token.UpdateRange(token);
					node.Nodes.Add(temp);
					
					if (token.Type != TokenType._string)
					{
						this.tree.Errors.Add(new ParseError("Unexpected token '" + token.Text.Replace("\n",string.Empty) + "' found. Expected " + TokenType._string, 0x1001, 0, token.StartPos, token.StartPos, token.Length));
					}
					else
					{
						// Completing this rule widens the LockProperty node, which is widened
						// upward in turn as each caller reaches its own range update, back to
						// Start.
						parent.Token.UpdateRange(node.Token);
					}
				}
			}
		}
		#endregion

		#region Private fields

		/// <summary>
		/// Set once in the constructor. Being readonly, it cannot be replaced, only re-initialised
		/// through Init on each parse.
		/// </summary>
		private readonly Scanner scanner;
		/// <summary>
		/// The tree of the current parse. It is replaced by every Parse call and used by every rule
		/// method to record errors.
		/// </summary>
		private ParseTree tree;

		#endregion
	}

}

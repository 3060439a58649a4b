// Stand-in for the Windows HTML engine behind System.Windows.Forms.WebBrowser: the control that shows a
// page. The page's text is laid out in a fixed-width font; the cells of a table line up in columns, so a
// chord cell stays above the lyric cell under it. Colours come from the page's <style> rules (element and
// class selectors: color, background-color of the body, font-weight, text-transform), from bgcolor and
// color attributes and from style attributes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Mono.WebKit
{
	/// <summary>
	/// Only a few tags shape the layout: p, div and pre as blocks, span, font, b and strong inline,
	/// and br, table, tr, td and body. Any other tag is skipped while its text flows on, and no
	/// line is wrapped to the window's width, unlike in a browser engine.
	/// </summary>
	class PageView : Panel
	{
		class Run
		{
			public string Text;
			public Style Style;
		}

		class Line : List<Run>
		{
			public int Length => this.Sum(r => r.Text.Length);
		}

		class Style
		{
			public Color Color;
			public bool Bold, Upper, Pre;

			public Style Copy() => (Style)MemberwiseClone();
		}

		/// <summary>Lines of text; a line stays open for more text until a break or a block ends it.</summary>
		class Block
		{
			public List<Line> Lines = new List<Line>();
			Line open;

			public int Width => Lines.Count == 0 ? 0 : Lines.Max(l => l.Length);

			public bool AtLineStart => open == null || open.Count == 0;

			public bool EndsWithSpace => open != null && open.Count > 0 && open[open.Count - 1].Text.EndsWith(" ");

			public void Add(string text, Style style)
			{
				if (open == null)
				{
					open = new Line();
					Lines.Add(open);
				}
				open.Add(new Run { Text = text, Style = style });
			}

			public void Break()
			{
				if (open == null)
				{
					Lines.Add(new Line());
				}
				Close();
			}

			public void Close()
			{
				if (open != null && open.Count > 0)
				{
					Run last = open[open.Count - 1];
					last.Text = last.Text.TrimEnd(' ');
				}
				open = null;
			}
		}

		class Token
		{
			public string Name, Text;
			public bool End;
			public Dictionary<string, string> Attributes = new Dictionary<string, string>();
		}

		static readonly Regex TagPattern = new Regex(@"<!--.*?-->|<(/?)([a-zA-Z][a-zA-Z0-9]*)([^>]*)>", RegexOptions.Singleline);
		static readonly Regex AttributePattern = new Regex(@"([a-zA-Z-]+)\s*=\s*(?:'([^']*)'|""([^""]*)""|([^\s>]+))");
		static readonly Regex RulePattern = new Regex(@"([^{}]+)\{([^}]*)\}");
		static readonly string[] BlockTags = { "p", "div", "pre" };
		static readonly string[] InlineTags = { "span", "font", "b", "strong" };
		const int PageMargin = 8;

		readonly Dictionary<string, Dictionary<string, string>> css = new Dictionary<string, Dictionary<string, string>>();
		List<Token> tokens = new List<Token>();
		int pos;
		List<Line> lines = new List<Line>();
		Font font, boldFont;
		float charWidth;

		public PageView()
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
		}

		/// <summary>Lays the page out and repaints.</summary>
		public void Show(string html)
		{
			css.Clear();
			tokens = Tokenize(html);
			pos = 0;
			BackColor = Color.White;
			Block page = new Block();
			Flow(page, new Style { Color = Color.Black }, null);
			page.Close();
			lines = page.Lines;

			float size = 12;
			if (css.TryGetValue("body", out var body) && body.TryGetValue("font-size", out string fontSize))
			{
				size = float.Parse(Regex.Match(fontSize, @"[0-9.]+").Value, System.Globalization.CultureInfo.InvariantCulture);
			}
			font?.Dispose();
			boldFont?.Dispose();
			// All text uses one monospace font, sized in points from the number in body's
			// font-size with any unit ignored, or 12 by default, while a browser uses each
			// element's own font-family and font-size.
			font = new Font(FontFamily.GenericMonospace, size, FontStyle.Regular, GraphicsUnit.Point);
			boldFont = new Font(font, FontStyle.Bold);
			charWidth = TextRenderer.MeasureText(new string('0', 40), font, Size.Empty, TextFormatFlags.NoPadding).Width / 40f;
			AutoScrollMinSize = new Size((int)(page.Width * charWidth) + 2 * PageMargin, lines.Count * font.Height + 2 * PageMargin);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int y = PageMargin + AutoScrollPosition.Y;
			foreach (Line line in lines)
			{
				int column = 0;
				foreach (Run run in line)
				{
					int x = PageMargin + AutoScrollPosition.X + (int)(column * charWidth);
					TextRenderer.DrawText(e.Graphics, run.Text.Replace('\u00A0', ' '), run.Style.Bold ? boldFont : font, new Point(x, y), run.Style.Color, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
					column += run.Text.Length;
				}
				y += font.Height;
			}
		}

		/// <summary>Splits the page into text and tags; comments, the head's title and scripts are dropped and
		/// the rules of style elements are kept.</summary>
		List<Token> Tokenize(string html)
		{
			List<Token> list = new List<Token>();
			int i = 0;
			while (i < html.Length)
			{
				Match m = TagPattern.Match(html, i);
				int end = m.Success ? m.Index : html.Length;
				if (end > i)
				{
					list.Add(new Token { Text = html.Substring(i, end - i) });
				}
				if (!m.Success)
				{
					break;
				}
				i = m.Index + m.Length;
				if (m.Groups[2].Success)
				{
					Token tag = new Token { Name = m.Groups[2].Value.ToLowerInvariant(), End = m.Groups[1].Value == "/" };
					foreach (Match a in AttributePattern.Matches(m.Groups[3].Value))
					{
						tag.Attributes[a.Groups[1].Value.ToLowerInvariant()] = WebUtility.HtmlDecode(a.Groups[2].Value + a.Groups[3].Value + a.Groups[4].Value);
					}
					// Script bodies are skipped and never run, and the title text is dropped,
					// whereas a browser engine executes scripts.
					if (!tag.End && (tag.Name == "style" || tag.Name == "script" || tag.Name == "title"))
					{
						int close = html.IndexOf("</" + tag.Name, i, StringComparison.OrdinalIgnoreCase);
						close = close < 0 ? html.Length : close;
						if (tag.Name == "style")
						{
							ReadRules(html.Substring(i, close - i));
						}
						i = close < html.Length ? html.IndexOf('>', close) + 1 : close;
						continue;
					}
					list.Add(tag);
				}
			}
			return list;
		}

		void ReadRules(string sheet)
		{
			foreach (Match rule in RulePattern.Matches(sheet.Replace("<!--", "").Replace("-->", "")))
			{
				foreach (string selector in rule.Groups[1].Value.Split(','))
				{
					string key = selector.Trim().ToLowerInvariant();
					if (!css.TryGetValue(key, out var declarations))
					{
						css[key] = declarations = new Dictionary<string, string>();
					}
					foreach (var pair in ReadDeclarations(rule.Groups[2].Value))
					{
						declarations[pair.Key] = pair.Value;
					}
				}
			}
		}

		static Dictionary<string, string> ReadDeclarations(string text)
		{
			Dictionary<string, string> declarations = new Dictionary<string, string>();
			foreach (string declaration in text.Split(';'))
			{
				int colon = declaration.IndexOf(':');
				if (colon > 0)
				{
					declarations[declaration.Substring(0, colon).Trim().ToLowerInvariant()] = declaration.Substring(colon + 1).Trim().Trim('\'', '"');
				}
			}
			return declarations;
		}

		/// <summary>Lays out tokens into the block until the end tag named stop.</summary>
		void Flow(Block block, Style style, string stop)
		{
			while (pos < tokens.Count)
			{
				Token t = tokens[pos++];
				if (t.Name == null)
				{
					AddText(block, t.Text, style);
				}
				else if (t.End)
				{
					if (t.Name == stop)
					{
						return;
					}
					if (BlockTags.Contains(t.Name) || t.Name == "tr")
					{
						block.Close();
					}
				}
				else if (t.Name == "br")
				{
					block.Break();
				}
				else if (t.Name == "table")
				{
					block.Close();
					block.Lines.AddRange(Table(style));
				}
				else if (t.Name == "body")
				{
					Style bodyStyle = StyleOf(t, style);
					if (t.Attributes.TryGetValue("bgcolor", out string bgcolor))
					{
						BackColor = ColorTranslator.FromHtml(bgcolor);
					}
					else if (css.TryGetValue("body", out var body) && body.TryGetValue("background-color", out string background))
					{
						BackColor = ColorTranslator.FromHtml(background);
					}
					Flow(block, bodyStyle, "body");
				}
				else if (BlockTags.Contains(t.Name))
				{
					block.Close();
					Flow(block, StyleOf(t, style), t.Name);
					block.Close();
				}
				else if (InlineTags.Contains(t.Name))
				{
					Flow(block, StyleOf(t, style), t.Name);
				}
			}
		}

		void AddText(Block block, string raw, Style style)
		{
			if (style.Pre)
			{
				string[] parts = WebUtility.HtmlDecode(raw.Replace("\r", "")).Split('\n');
				for (int i = 0; i < parts.Length; i++)
				{
					if (i > 0)
					{
						block.Break();
					}
					if (parts[i].Length > 0)
					{
						block.Add(style.Upper ? parts[i].ToUpper() : parts[i], style);
					}
				}
				return;
			}
			string text = WebUtility.HtmlDecode(Regex.Replace(raw, @"[ \t\r\n]+", " "));
			if (block.AtLineStart || block.EndsWithSpace)
			{
				text = text.TrimStart(' ');
			}
			if (text.Length > 0)
			{
				block.Add(style.Upper ? text.ToUpper() : text, style);
			}
		}

		/// <summary>Reads a table up to its end tag. Each column is as wide as its widest cell; a row is as high
		/// as its highest cell.</summary>
		List<Line> Table(Style style)
		{
			List<List<Block>> rows = new List<List<Block>>();
			while (pos < tokens.Count)
			{
				Token t = tokens[pos++];
				if (t.Name == "table" && t.End)
				{
					break;
				}
				if (t.Name == "tr" && !t.End)
				{
					rows.Add(new List<Block>());
				}
				else if (t.Name == "td" && !t.End)
				{
					if (rows.Count == 0)
					{
						rows.Add(new List<Block>());
					}
					Block cell = new Block();
					Flow(cell, StyleOf(t, style), t.Name);
					cell.Close();
					rows[rows.Count - 1].Add(cell);
				}
			}

			// Each column is padded with spaces to its widest cell, with no borders, cell padding,
			// colspan or width attributes, unlike a browser's table layout. Text in th cells or
			// outside any td was skipped by the loop above and is lost.
			List<int> widths = new List<int>();
			foreach (List<Block> row in rows)
			{
				for (int i = 0; i < row.Count; i++)
				{
					if (i == widths.Count)
					{
						widths.Add(0);
					}
					widths[i] = Math.Max(widths[i], row[i].Width);
				}
			}

			List<Line> result = new List<Line>();
			foreach (List<Block> row in rows)
			{
				int height = row.Count == 0 ? 0 : row.Max(c => c.Lines.Count);
				for (int y = 0; y < height; y++)
				{
					Line line = new Line();
					for (int i = 0; i < row.Count; i++)
					{
						Line part = y < row[i].Lines.Count ? row[i].Lines[y] : new Line();
						line.AddRange(part);
						if (i < row.Count - 1 && widths[i] > part.Length)
						{
							line.Add(new Run { Text = new string(' ', widths[i] - part.Length), Style = style });
						}
					}
					result.Add(line);
				}
			}
			return result;
		}

		/// <summary>The style of an element: its parent's, then the rules for its tag name and classes, then
		/// its color and style attributes.</summary>
		Style StyleOf(Token t, Style parent)
		{
			Style style = parent.Copy();
			style.Pre |= t.Name == "pre";
			style.Bold |= t.Name == "b" || t.Name == "strong";
			if (css.TryGetValue(t.Name, out var rules))
			{
				Apply(style, rules);
			}
			if (t.Attributes.TryGetValue("class", out string classes))
			{
				foreach (string name in classes.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
				{
					if (css.TryGetValue("." + name.ToLowerInvariant(), out rules))
					{
						Apply(style, rules);
					}
				}
			}
			if (t.Attributes.TryGetValue("color", out string color))
			{
				style.Color = ColorTranslator.FromHtml(color);
			}
			if (t.Attributes.TryGetValue("style", out string inline))
			{
				Apply(style, ReadDeclarations(inline));
			}
			return style;
		}

		/// <summary>
		/// Only color, font-weight and text-transform take effect, and only uppercase counts as a
		/// transform. A selector matches only when it is a bare tag name or a single class, so
		/// selectors such as "p.x" or "td span" never apply.
		/// </summary>
		static void Apply(Style style, Dictionary<string, string> rules)
		{
			if (rules.TryGetValue("color", out string color))
			{
				style.Color = ColorTranslator.FromHtml(color);
			}
			if (rules.TryGetValue("font-weight", out string weight))
			{
				style.Bold = weight == "bold" || weight == "bolder" || (int.TryParse(weight, out int w) && w >= 600);
			}
			if (rules.TryGetValue("text-transform", out string transform))
			{
				style.Upper = transform == "uppercase";
			}
		}
	}
}

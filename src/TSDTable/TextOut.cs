/*
 * Places clipboard text or caller-supplied text into a Tekla drawing view as separate Text
 * objects, one per output line, stacked downward from a start point. The constructor maps integer
 * style and color codes both to a System.Drawing style, used with Global.Graphics to measure
 * lines, and to Tekla text attributes, used for drawing. Run either reads the clipboard and picks
 * points interactively, or uses the BeginPoint, EndPoint and ViewBase the caller has set. DrawText
 * wraps words to the width between two points. DrawTextSimple keeps the source lines and splits
 * only those at or above MaxCharCount characters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows.Forms;

using Tekla.Structures.Model;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Drawing.UI;
using Folder = System.String;
using File = System.String;
using Path = System.String;




using Color = Tekla.Structures.Drawing.DrawingColors;
using FontStyle = System.Drawing.FontStyle;
using SizeF = System.Drawing.SizeF;

namespace TSDTable
{
	public class TextOut
	{
		/// <summary>
		/// Character limit for one output Text object in both drawing methods.
		/// </summary>
		public const int MaxCharCount = 255;
		string _SourceText = "";
		string _FontName = "";
		FontStyle _FontStyle;
		/// <summary>
		/// The same size serves for measuring and as the Tekla font height, and the interval is
		/// added between lines.
		/// </summary>
		float _FontSize = 10;
		float _FontInterval = 1;
		DrawingHandler _DrawingHandler;
		ViewBase _ViewBase;
		Text.TextAttributes _TextAttribs;
		/// <summary>
		/// fontstyle 1 gives italic, 2 bold, 3 both, and any other value regular. Color codes 0 to
		/// 13 map to drawing colors, and any other value gives black. Example: style 3 with color 2
		/// gives bold italic red.
		/// </summary>
		public TextOut(string fontname, int fontstyle, int color, float size, float interval)
		{
			_FontName = fontname;

			_TextAttribs = new Text.TextAttributes();
			_TextAttribs.Font.Name = fontname;
			if (fontstyle == 1)
			{
				_FontStyle = FontStyle.Italic;
				_TextAttribs.Font.Italic = true;
			}
			else if (fontstyle == 2)
			{
				_FontStyle = FontStyle.Bold;
				_TextAttribs.Font.Bold = true;
			}
			else if (fontstyle == 3)
			{
				_FontStyle = FontStyle.Bold | FontStyle.Italic;
				_TextAttribs.Font.Italic = true;
				_TextAttribs.Font.Bold = true;
			}
			switch (color)
			{
				case 0:{_TextAttribs.Font.Color = Color.Invisible;break;}
				case 1:{_TextAttribs.Font.Color = Color.Black;break;}
				case 2:{_TextAttribs.Font.Color = Color.Red;break;}
				case 3:{_TextAttribs.Font.Color = Color.Green;break;}
				case 4:{_TextAttribs.Font.Color = Color.Blue;break;}
				case 5:{_TextAttribs.Font.Color = Color.Cyan;break;}
				case 6:{_TextAttribs.Font.Color = Color.Yellow;break;}
				case 7:{_TextAttribs.Font.Color = Color.Magenta;break;}
				case 8:{_TextAttribs.Font.Color = Color.Brown;break;}
				case 9:{_TextAttribs.Font.Color = Color.DarkGreen;break;}
				case 10:{_TextAttribs.Font.Color = Color.DarkBlue;break;}
				case 11:{_TextAttribs.Font.Color = Color.Forest;break;}
				case 12:{_TextAttribs.Font.Color = Color.Orange;break;}
				case 13:{_TextAttribs.Font.Color = Color.Gray;break;}
				default:{_TextAttribs.Font.Color = Color.Black;break;}
			}
			_FontSize = size;
			_FontInterval = interval;
			_TextAttribs.Font.Height = size;
			_TextAttribs.Frame = new Frame(FrameTypes.None, Color.Black);
			_TextAttribs.Alignment = TextAlignment.Left;
			_DrawingHandler = new DrawingHandler();
		}
		public String SourceText
		{
			get { return _SourceText; }
			set { _SourceText = value; }
		}
		public Point BeginPoint { get; set; }
		public Point EndPoint { get; set; }
		public ViewBase ViewBase
		{
			get { return _ViewBase; }
			set { _ViewBase = value; }
		}
		/// <summary>
		/// With fromclipboard set, empty clipboard text or no connection shows an error. Otherwise
		/// it does nothing unless SourceText, BeginPoint and ViewBase are set, and also EndPoint
		/// when withscale is set.
		/// </summary>
		public void Run(bool fromclipboard = true, bool withscale = true)
		{
			if(fromclipboard == true)
			{
				_SourceText = ClipboardText();
				if(_SourceText != "")
				{
					if(CheckConnection() == true)
					{
						try
						{
							// Arguments are evaluated left to right, so the start point is picked
							// first. Each pick sets _ViewBase, so the text goes into the view of
							// the second pick.
							if(withscale == true)
							  DrawText(GetPoint(SelviNix.MessageComm.Начальная_точка_для_вставки_текста.Get()),GetPoint(SelviNix.MessageComm.Точка_для_определения_ширины_текста.Get()));
							else DrawTextSimple(GetPoint(SelviNix.MessageComm.Начальная_точка_для_вставки_текста.Get()));
						}
						catch (Exception ex)
						{
							System.Windows.Forms.MessageBox.Show(SelviNix.MessageErr.Ошибка_при_попытке_вставить_текст_на_чертеж.Get() + ex.Message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
						}
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(SelviNix.MessageErr.Соединение_с_Tekla_Structures_не_установлено.Get(), SelviNix.MessageErr.Ошибка.Get(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
						return;
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(SelviNix.MessageErr.Буфер_обмена_не_содержит_текст_для_вставки.Get(), SelviNix.MessageErr.Ошибка.Get(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					return;
				}
			}
			else
			{
				if((_SourceText != null)&&(BeginPoint != null))
				{
					if((EndPoint != null) || (withscale == false))
					{
						if(_ViewBase != null)
						{
							if(withscale == true)
								DrawText(BeginPoint, EndPoint);
							else DrawTextSimple(BeginPoint);
						}
					}
				}
			}
		}
		/// <summary>
		/// Clipboard of WPF (Windows only), in its own method so that Run(false) runs without WPF.
		/// </summary>
		static string ClipboardText()
		{
			return System.Windows.Clipboard.GetText();
		}
		public bool CheckConnection()
		{
			return _DrawingHandler.GetConnectionStatus();
		}
		/// <summary>
		/// Stores the picked view in _ViewBase as well as returning the point.
		/// </summary>
		public Point GetPoint(string mes)
		{
			Point point1;
			Picker picker = _DrawingHandler.GetPicker();
			picker.PickPoint(mes, out point1, out _ViewBase);
			return point1;
		}
		public void DrawTextSimple(Point pointbegin)
		{
			// When no font name was given, a Text that is never inserted is created only to read
			// the default font name. Here the alignment also switches to center.
			if (_FontName == "")
			{
				Tekla.Structures.Drawing.Text textDefFont = new Text(_ViewBase, pointbegin, "XOX");
				_FontName = textDefFont.Attributes.Font.Name;
				_TextAttribs.Font.Name = _FontName;
				_TextAttribs.Alignment = TextAlignment.Center;
			}
			System.Drawing.Font __fnt = new System.Drawing.Font(_FontName, _FontSize, _FontStyle);

			String[] separatinglines = { "\r\n" };
			String[] separationwords = { " " };

			// Only "\r\n" splits lines, and empty lines are removed, so blank lines add no
			// vertical space.
			String[] _lines = _SourceText.Split(separatinglines, StringSplitOptions.RemoveEmptyEntries);

			double _posx = pointbegin.X;
			double _posy = pointbegin.Y;
			foreach(string line_ in _lines)
			{
				// Each line's X is offset by half its measured width, and Y drops by the measured
				// height plus the interval. Example: height 12 and interval 1 move down 13 per
				// line.
				if(line_.Length < MaxCharCount)
				{
					SizeF _measureline = Global.Graphics.MeasureString(line_, __fnt);
					Tekla.Structures.Drawing.Text textout = new Tekla.Structures.Drawing.Text(_ViewBase, new Point(_posx + _measureline.Width / 2, _posy), line_, _TextAttribs);
					textout.Insert();
					_posy -= _measureline.Height + _FontInterval;
				}
				else
				{
					// Words are added to line_str until adding the next word would pass
					// MaxCharCount; then the chunk is emitted and a new one starts. A single word
					// longer than the limit is still emitted on its own.
					String line_str = "";
					String[] words = line_.Split(separationwords, StringSplitOptions.RemoveEmptyEntries);
					for(int iwords = 0; iwords < words.Count(); iwords++)
					{
						if(words[iwords].Trim() != "")
						{
							if(line_str == "")
							{
								line_str = words[iwords].Trim();
							}
							else
							{
								line_str = line_str + " " + words[iwords].Trim();
							}
							if(iwords != words.Count() -1)
							{
								String _tempLine = line_str + " " + words[iwords + 1].Trim();
								if(_tempLine.Length > MaxCharCount)
								{
									SizeF _measureline = Global.Graphics.MeasureString(line_str, __fnt);
									Tekla.Structures.Drawing.Text textout = new Tekla.Structures.Drawing.Text(_ViewBase, new Point(_posx + _measureline.Width / 2, _posy), line_str, _TextAttribs);
									textout.Insert();
									_posy -= _measureline.Height + _FontInterval;
									line_str = "";
								}
							}
						}
					}
					// Emits whatever is left after the last word.
					if(line_str != "")
					{
						SizeF _measureline = Global.Graphics.MeasureString(line_str, __fnt);
						Tekla.Structures.Drawing.Text textout = new Tekla.Structures.Drawing.Text(_ViewBase, new Point(_posx + _measureline.Width / 2, _posy), line_str, _TextAttribs);
						textout.Insert();
						_posy -= _measureline.Height + _FontInterval;
					}
				}
			}
			__fnt.Dispose();
		}
		public void DrawText(Point pointbegin, Point pointend)
		{
			if(_FontName == "")
			{
				Tekla.Structures.Drawing.Text textDefFont = new Text(_ViewBase, pointbegin, "XOX");
				_FontName = textDefFont.Attributes.Font.Name;
				_TextAttribs.Font.Name = _FontName;
			}
			System.Drawing.Font __fnt = new System.Drawing.Font(_FontName, _FontSize, _FontStyle);

			String[] separatinglines = { "\r\n" };
			String[] separationwords = { " " };

			String[] _lines = _SourceText.Split(separatinglines, StringSplitOptions.RemoveEmptyEntries);
			List<String> _lines_ = new List<string>();
			// The wrap width is the horizontal distance between the two points, whichever side is
			// picked first.
			double _width = Math.Abs(pointbegin.X - pointend.X);
			foreach(string line_ in _lines)
			{
				String[] words = line_.Split(separationwords, StringSplitOptions.RemoveEmptyEntries);
				String _word = "";
				String _prev_word = "";
				foreach(string word_ in words)
				{
					if(word_ != "")
					{
						// _word is the candidate line and _prev_word the last text that fit.
						// Example: if "aa bb" fits but "aa bb cc" does not, "aa bb" is emitted and
						// "cc" starts the next line.
						_word = _word + (_word == "" ? "" : " ") + word_.Trim();
						SizeF _measureline = Global.Graphics.MeasureString(_word, __fnt);
						if((_measureline.Width > _width) || (_word.Length > MaxCharCount))
						{
							// When even the first word overflows, it is emitted alone.
							if(_prev_word == "")
							{
								_lines_.Add(_word);
								_prev_word = "";
								_word = "";
							}
							else
							{
								_lines_.Add(_prev_word);
								// The word that overflowed starts the next line.
								_word = word_.Trim();
								_prev_word = _word;
							}
						}
						else
						{
							_prev_word = _word;
						}
					}
				}
				// Flushes the last fitting text of each source line.
				if(_prev_word != "")
				{
					_lines_.Add(_prev_word);
				}
			}
			double _posx = pointbegin.X + _width / 2;
			double _posy = pointbegin.Y;
			foreach(string line_ in _lines_)
			{
				SizeF _measureline = Global.Graphics.MeasureString(line_, __fnt);
				Tekla.Structures.Drawing.Text textout = new Tekla.Structures.Drawing.Text(_ViewBase, new Point(_posx - (_width - _measureline.Width) / 2, _posy), line_, _TextAttribs);
				textout.Insert();
				_posy -= _measureline.Height + _FontInterval;
			}
			__fnt.Dispose();
		}
	}
}

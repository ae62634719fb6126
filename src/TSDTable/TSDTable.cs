/*
 * Reads an HTML table from the clipboard into rows of cells, fills in missing cell widths, lays
 * the cells out on a grid anchored at a picked point, and draws them into a Tekla drawing view.
 * LoadFromClipboard rebuilds _Rows and _Cols and clears _IsCalc. DrawInDrawing(Point) then sets
 * the start point, runs CalcCoords, draws every cell, and inserts every cell in a second pass.
 * _ViewBase is set only by the picker calls in GetPoint and DrawInDrawingBy2Point, and
 * DrawInDrawing(Point) draws nothing while it is null. DrawInDrawingBy2Point first rescales every
 * size so that the first row spans the horizontal distance between two picked points.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;

using Tekla.Structures.Model;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Drawing.UI;
using Folder = System.String;
using File = System.String;
using Path = System.String;

namespace TSDTable
{
	public class TSDTable:CoreTable
	{
		protected Point _StartPoint;
		protected ViewBase _ViewBase;
		
		/// <summary>
		/// One handler per table instance, used both for the connection check and for the point
		/// picker.
		/// </summary>
		protected DrawingHandler _DrawingHandler = new DrawingHandler();
		protected string _Html = "";
		private List<double> _Cols = new List<double>();
		/// <summary>
		/// Guard read by CalcCoords; only LoadFromClipboard clears it.
		/// </summary>
		private bool _IsCalc;
		public TSDTable(int border = 1)
		{
			Border = border;
		}
		public int Border { get; set; }
		public Point StartPoint { get { return _StartPoint; } }
		public string Html { get { return _Html; } }
		/// <summary>
		/// Returns false, after showing an error box, when the clipboard has no "HTML Format" data;
		/// otherwise it returns true.
		/// </summary>
		public bool LoadFromClipboard()
		{
			_Rows = new List<Row>();
			_Html = "";
			_IsCalc = false;
			if(System.Windows.Clipboard.ContainsData("HTML Format") == false)
			{
				System.Windows.Forms.MessageBox.Show(SelviNix.MessageErr.Буфер_омена_не_содержит_данных_в_формате_HTML.Get(), SelviNix.MessageErr.Ошибка.Get(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				return false;
			}
			_Html = System.Windows.Clipboard.GetData("HTML Format").ToString();
			HtmlAgilityPack.HtmlDocument _html = new HtmlAgilityPack.HtmlDocument();
			_html.LoadHtml(_Html);

			// Only direct children are searched, so the table must be a direct child of body,
			// which must be a direct child of html. If any of them is missing, First() throws
			// InvalidOperationException.
			var _html_ = from x in _html.DocumentNode.ChildNodes where x.Name.ToLower() == "html" select x;
			var _body_ = from x in _html_.First().ChildNodes where x.Name.ToLower() == "body" select x;
			var _table = from x in _body_.First().ChildNodes where x.Name.ToLower() == "table" select x; 
			_Cols = new List<double>();
			
			{
				foreach(var item in _table.First().ChildNodes)
				{
					if(item.Name.ToLower() == "col")
					{
						_Cols.Add(0);
						foreach(var atr in item.Attributes)
						{
							if(atr.Name.ToLower() == "width")
							{
								_Cols[_Cols.Count - 1] = Convert.ToDouble(atr.Value);
								break;
							}
						}
					}
					else if(item.Name.ToLower() == "tr")
					{
						// Rows default to left alignment, and align values other than the four
						// handled keep it.
						Row _row = new Row(null, eTextAlign.alLeft);
						foreach(var atr in item.Attributes)
						{
							if(atr.Name.ToLower() == "align")
							{
								if(atr.Value.ToLower() == "left")_row.TextAlign = eTextAlign.alLeft;
								else if(atr.Value.ToLower() == "right")_row.TextAlign = eTextAlign.alRight;
								else if(atr.Value.ToLower() == "center")_row.TextAlign = eTextAlign.alCenter;
								else if(atr.Value.ToLower() == "justify")_row.TextAlign = eTextAlign.alJustify;
							}
							if(atr.Name.ToLower() == "height")
							{
								_row.Height = Convert.ToInt32(atr.Value);
							}
						}
						foreach(var subitem in item.ChildNodes)
						{
							if(subitem.Name.ToLower() == "td" || subitem.Name.ToLower() == "th")
							{
								// A cell starts as 1x1 with zero size until its attributes
								// override that.
								Cell _cell = new Cell(subitem.InnerText, _row, null, 0, 0, 1, 1);
								_row.Cells.Add(_cell);
								foreach(var attr in subitem.Attributes)
								{
									if(attr.Name.ToLower() == "rowspan")
									{
										_cell.RowSpan = Convert.ToInt32(attr.Value);
									}
									else if(attr.Name.ToLower() == "colspan")
									{
										_cell.ColumnSpan = Convert.ToInt32(attr.Value);
									}
									else if(attr.Name.ToLower() == "width")
									{
										_cell.Width = Convert.ToInt32(attr.Value);
									}
									else if(attr.Name.ToLower() == "height")
									{
										_cell.Height = Convert.ToInt32(attr.Value);
									}
								}
								// The search includes the cell just added, but the first cell in
								// the row with a positive height and the same rowspan wins.
								// Example: td height 20 then td height 30, both rowspan 1, gives
								// the second cell height 20.
								foreach(var cells in _row.Cells)
								{
									if(cells.Height > 0 && cells.RowSpan == _cell.RowSpan)
									{
										_cell.Height = cells.Height;
										break;
									}
								}
								// With no such match, the cell falls back to the row's height
								// attribute.
								if(_cell.Height == 0)_cell.Height = _row.Height;
							}
						}
						// A tr without td or th cells is dropped.
						if(_row.Cells.Count > 0)
							_Rows.Add(_row);
					}
				}
			}
			// This applies only to rows whose colspans add up to the number of col elements: each
			// zero-width cell gets the sum of the col widths it covers. Example: cols 40, 60 and
			// 50 with cells of colspan 2 and 1 give widths 100 and 50.
			foreach(var item in _Rows)
			{
				int _colscnt = 0;
				foreach(var cell in item.Cells)
				{
					_colscnt += cell.ColumnSpan;
				}
				if(_colscnt == _Cols.Count)
				{
					int _span = 0;
					for(int i = 0; i < item.Cells.Count; i++)
					{
						if(item.Cells[i].Width == 0)
						{
							for(int j = 0; j < item.Cells[i].ColumnSpan; j++)
							{
								item.Cells[i].Width += _Cols[_span + j];
							}
						}
						_span += item.Cells[i].ColumnSpan;
					}
				}
			}
			// A width that is still zero copies the width at the same index in the row above, but
			// only when both rows have the same cell count. Because rows run top to bottom, copied
			// widths can carry down several rows.
			for(int i = 0; i < _Rows.Count; i++)
			{
				for(int j = 0; j < _Rows[i].Cells.Count; j++)
				{
					if((_Rows[i].Cells[j].Width == 0) && (i > 0))
					{
						if(_Rows[i - 1].Cells.Count == _Rows[i].Cells.Count)
							_Rows[i].Cells[j].Width = _Rows[i - 1].Cells[j].Width;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Runs once per loaded table. Later calls, even with a new start point, keep the
		/// coordinates from the first run.
		/// </summary>
		protected void CalcCoords()
		{
			if(_IsCalc == true)return;
			_IsCalc = true;
			Point _start_ = new Point(_StartPoint.X, _StartPoint.Y);
			if(_Rows.Count > 0)
			{
				// The grid width comes from the first row's colspans. A wider later row, or a
				// rowspan past the last row, throws IndexOutOfRangeException.
				int colscount = 0;
				foreach(var cell in _Rows[0].Cells)
				{
					colscount += cell.ColumnSpan;
				}
				if(colscount > 0)
				{
					// Each slot holds the cell that covers it, so a spanning cell fills rowspan x
					// colspan slots with the same reference.
					Cell[,] cellarray = new Cell[_Rows.Count, colscount];
					for(int i = 0; i < _Rows.Count; i++)
						for(int j = 0; j < colscount; j++)
							cellarray[i, j] = null;
					for(int i = 0; i < _Rows.Count; i++)
					{
						for(int j = 0; j < _Rows[i].Cells.Count; j++)
						{
							for(int k = 0; k < colscount; k++)
							{
								// Each cell takes the first free slot in its row, from left to
								// right. Slots already filled by a rowspan from above are skipped:
								// if A in row 0 has rowspan 2, the first cell of row 1 lands in
								// column 1.
								if(cellarray[i, k] == null)
								{
									int colspan = _Rows[i].Cells[j].ColumnSpan;
									int rowspan = _Rows[i].Cells[j].RowSpan;
									for(int _h = 0; _h < rowspan; _h++)
									{
										for(int _w = 0; _w < colspan; _w++)cellarray[i + _h, k + _w] = _Rows[i].Cells[j];
									}
									break;
								}
							}
						}
					}
					// Y moves down by the sum of the Row.Height values above; X moves right by
					// cell widths.
					double _heightofrow = 0;
					for(int i = 0; i < _Rows.Count; i++)
					{
						double _widthofcell = 0;
						for(int j = 0; j < colscount; j++)
						{
							// A slot that no cell of this row or of a rowspan above fills stays empty.
							if(cellarray[i, j] == null)continue;
							if((cellarray[i, j].Point) != null)
							{
								// The width of an already placed cell is counted once per run of
								// equal slots, so the cells after it shift right past it. Example:
								// A of width 30 covering two slots, then B, puts B at start X +
								// 30.
								if(j == 0 || cellarray[i, j - 1] != cellarray[i, j])
								{
									_widthofcell += cellarray[i, j].Width;
								}
							}
							else
							{
								// The first slot visited for a cell fixes its top-left point.
								cellarray[i, j].Point = new Point(_start_.X + _widthofcell, _start_.Y - _heightofrow);
								_widthofcell += cellarray[i, j].Width;
							}
						}
						_heightofrow += _Rows[i].Height;
					}
				}
			}    
		}
		public void DrawInDrawing(Point bp)
		{
			if((bp != null)&&(_ViewBase != null))
			{
				_StartPoint = bp;
				CalcCoords();
				// Static cell settings are reset on each draw, and all cells are drawn before any
				// of them is inserted.
				Cell.MinFont = 20;
				Cell.TextAttribs = null;
				foreach(var row in _Rows)
				{
					foreach(var cell in row.Cells)
					{
						cell.Draw(_ViewBase);
					}
				}
				foreach(var row in _Rows)
				{
					foreach(var cell in row.Cells)
					{
						cell.InsertInDraw();
					}
				}
			}
		}
		public bool CheckConnection()
		{
			return _DrawingHandler.GetConnectionStatus();
		}
		/// <summary>
		/// Picks one point, which also sets _ViewBase, then draws; any exception is shown in a
		/// message box.
		/// </summary>
		public void DrawInDrawing()
		{
			if(CheckConnection() == true)
			{
				try
				{
					Point _bp = GetPoint();
					DrawInDrawing(_bp);
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(SelviNix.MessageErr.Ошибка_при_попытке_вставить_таблицу_на_чертеж.Get() + ex.Message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(SelviNix.MessageErr.Соединение_с_Tekla_Structures_не_установлено.Get(), SelviNix.MessageErr.Ошибка.Get(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				return;
			}
		}
		public void DrawInDrawingBy2Point()
		{
			if(CheckConnection() == true)
			{
				try
				{
					Point _p1 = null;
					Point _p2 = null;
					Picker picker = _DrawingHandler.GetPicker();
					picker.PickPoint(SelviNix.MessageComm.Точка_для_вставки_таблицы.Get(), out _p1, out _ViewBase);
					// The second pick overwrites _ViewBase, so the view of the second point is
					// used.
					picker.PickPoint(SelviNix.MessageComm.Точка_для_определния_ширины_таблицы.Get(), out _p2, out _ViewBase);
					double _tablewidth = 0;
					// Table width is the sum of the first row's cell widths. An empty _Rows
					// throws, and the catch below reports it.
					foreach(Cell cell in _Rows[0].Cells)
					{
						_tablewidth += cell.Width;
					}
					// Example: a first row of 100 + 50 with points 300 apart gives a scale of 2,
					// and every height and width doubles. Each call multiplies the current sizes
					// again.
					double _scale = Math.Abs(_p1.X - _p2.X) / _tablewidth;
					foreach(Row row in _Rows)
					{
						row.Height = row.Height * _scale;
						foreach(Cell cell in row.Cells)
						{
							cell.Height = cell.Height * _scale;
							cell.Width = cell.Width * _scale;
						}
					}
					DrawInDrawing(_p1);
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(SelviNix.MessageErr.Ошибка_при_попытке_вставить_таблицу_на_чертеж.Get() + ex.Message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(SelviNix.MessageErr.Соединение_с_Tekla_Structures_не_установлено.Get(), SelviNix.MessageErr.Ошибка.Get(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				return;
			}
		}

		/// <summary>
		/// Besides returning the point, it stores the picked view in _ViewBase for the later
		/// drawing.
		/// </summary>
		public Point GetPoint()
		{
			Point point1;
			Picker picker = _DrawingHandler.GetPicker();
			picker.PickPoint(SelviNix.MessageComm.Точка_для_вставки_таблицы.Get(), out point1, out _ViewBase);
			return point1;
		}
	}
}

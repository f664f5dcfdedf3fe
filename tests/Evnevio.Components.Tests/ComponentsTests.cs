/*
 * Exercises the Windows Forms controls on a real form and message loop. Show hosts a control on a
 * visible form and pumps its messages. PumpUntil keeps pumping until a condition holds or a time
 * runs out. ShowsRed renders a control into memory and looks for red pixels. Together they make
 * painting, timers and repaint requests observable without user input. Each test disposes the form
 * it showed, which also disposes the control on it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Evnevio.Components.Common;
using Evnevio.Components.Graphic;
using Xunit;

// The controls share one display and message loop: run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Evnevio.Components.Tests
{
	/// <summary>
	/// Simulates a click by raising the protected OnMouseDown at the centre of a node's bounds, so
	/// selection can be driven without a real mouse.
	/// </summary>
	public class ClickableTreeView : MultiSelectTreeView
	{
		public void Click(TreeNode node)
		{
			Rectangle bounds = node.Bounds;
			OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2, 0));
		}
	}

	public class ComponentsTests
	{
		private static Form Show(Control control)
		{
			var form = new Form { ClientSize = new Size(300, 200) };
			control.Location = new Point(0, 0);
			form.Controls.Add(control);
			form.Show();
			// Lets the form create its handles and handle its first paint before the test goes on.
			Application.DoEvents();
			return form;
		}

		private static void PumpUntil(Func<bool> done, int milliseconds)
		{
			var watch = Stopwatch.StartNew();
			// Returns quietly when time runs out, and the caller asserts the condition afterwards.
			// With a done that is always false, it simply pumps for the whole time.
			while (!done() && watch.ElapsedMilliseconds < milliseconds)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}

		private static bool ShowsRed(Control control)
		{
			// DrawToBitmap renders the control into memory, so no screen capture is needed.
			using (var bitmap = new Bitmap(control.Width, control.Height))
			{
				control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
				for (int x = 0; x < bitmap.Width; x++)
					for (int y = 0; y < bitmap.Height; y++)
					{
						Color pixel = bitmap.GetPixel(x, y);
						// Only a strong red with little green or blue counts, so the white
						// background never matches.
						if (pixel.R > 200 && pixel.G < 100 && pixel.B < 100)
							return true;
					}
			}
			return false;
		}

		[Fact]
		public void FloatTextBoxParsesWithItsSeparatorsAndRejectsTextOutOfRange()
		{
			var box = new FloatTextBox(new System.ComponentModel.Container());
			box.AllowedSeparators = new char[] { ',', '.' };
			box.IsRequired = true;
			box.MinValue = 1;
			box.MaxValue = 5;

			// The comma is one of the allowed separators, so "2,5" parses as 2.5, which lies
			// inside 1 to 5.
			box.Text = "2,5";
			Assert.Equal(2.5f, box.Value);
			Assert.True(box.IsValid);
			Assert.Equal(SystemColors.Window, box.BackColor);

			// 5.5 parses, but it lies above MaxValue 5, which marks the box invalid and paints it
			// red.
			box.Text = "5.5";
			Assert.False(box.IsValid);
			Assert.Equal(Color.Red, box.BackColor);

			box.Text = "abc";
			Assert.True(float.IsNaN(box.Value));
			Assert.False(box.IsValid);

			// A NaN value clears the text; validity then depends only on IsRequired.
			box.Value = float.NaN;
			Assert.Equal("", box.Text);
			Assert.False(box.IsValid);
			box.IsRequired = false;
			Assert.True(box.IsValid);

			// MaxValue is raised first so that 1E+13 is in range; NoExponent makes the text spell
			// out every digit.
			box.MaxValue = 1E+13f;
			box.NoExponent = true;
			box.Value = 1E+13f;
			Assert.Equal("10000000000000", box.Text);
			Assert.True(box.IsValid);
		}

		[Fact]
		public void IntegerBoxesWithDefaultBoundsRejectTextThatIsNoNumber()
		{
			var intBox = new IntTextBox { IsRequired = true };
			var uintBox = new UIntTextBox { IsRequired = true };
			// Both boxes derive from RequiredTextBox, so the same checks run against each with its
			// default bounds.
			foreach (RequiredTextBox box in new RequiredTextBox[] { intBox, uintBox })
			{
				box.Text = "12";
				Assert.True(box.IsValid);
				box.Text = "abc";
				Assert.False(box.IsValid);
				box.Text = "";
				Assert.False(box.IsValid);
			}
			// A negative number is not a valid unsigned value.
			uintBox.Text = "-1";
			Assert.False(uintBox.IsValid);
		}

		[Fact]
		public void FadingLabelFadesItsTextOutByItsOwnTimer()
		{
			var label = new FadingLabel(new System.ComponentModel.Container())
			{
				Size = new Size(200, 30), BackColor = Color.White, ForeColor = Color.Red,
				Font = new Font(FontFamily.GenericSansSerif, 14F, FontStyle.Bold),
				ChangeRate = -51, Interval = 16, FadingEnabled = true,
			};
			using (Show(label))
			{
				// The text is red right after it is set, then messages are pumped for up to 3 s
				// until the faded text shows no red pixel.
				label.Text = "Could not read";
				Assert.True(ShowsRed(label));
				PumpUntil(() => !ShowsRed(label), 3000);
				Assert.False(ShowsRed(label));

				// With fading off, the new text must still be red after 300 ms of pumped messages.
				label.FadingEnabled = false;
				label.Text = "Saved";
				PumpUntil(() => false, 300);
				Assert.True(ShowsRed(label));
			}
		}

		[Fact]
		public void FadingLabelHeightFitsTheWrappedText()
		{
			// The label is never shown on a form, so the resize follows from setting Text alone.
			var label = new FadingLabel { Width = 80, HeightAutoResize = true, Text = "one" };
			int oneLine = label.Height;
			label.Text = "a message long enough to wrap over several lines";
			// At width 80 the long text wraps to at least three lines.
			Assert.True(label.Height >= 3 * oneLine);
		}

		[Fact]
		public void MultiSelectTreeViewKeepsAndHighlightsItsSelectedNodes()
		{
			var tree = new ClickableTreeView { Size = new Size(200, 150) };
			var a = tree.Nodes.Add("a");
			var b = tree.Nodes.Add("b");
			var c = tree.Nodes.Add("c");
			int changes = 0;
			tree.SelectedNodesChanged += () => changes++;
			using (Show(tree))
			{
				// Counting from here, the assignment, the click and the null assignment make the
				// three changes asserted below.
				changes = 0;
				tree.SelectedNodes = new List<TreeNode> { a, c };
				Assert.Equal(new[] { a, c }, tree.SelectedNodes);
				Assert.Equal(SystemColors.Highlight, c.BackColor);
				Assert.Equal(Color.Empty, b.BackColor);

				tree.Click(b);
				Assert.Equal(new[] { b }, tree.SelectedNodes);
				Assert.Equal(Color.Empty, a.BackColor);
				Assert.Equal(SystemColors.Highlight, b.BackColor);

				// Null clears the selection, and SelectedNodes then returns an empty list, not
				// null.
				tree.SelectedNodes = null;
				Assert.Empty(tree.SelectedNodes);
				Assert.Equal(3, changes);
			}
		}

		[Fact]
		public void ListViewNFRepaintsTheUpdatedRow()
		{
			var list = new ListViewNF { View = View.Details, OwnerDraw = true, Size = new Size(200, 150) };
			list.Columns.Add("Value", 150);
			list.Items.Add("U1");
			list.Items.Add("U2");
			var drawn = new List<int>();
			list.DrawColumnHeader += (s, e) => e.DrawDefault = true;
			list.DrawItem += (s, e) => { drawn.Add(e.ItemIndex); e.DrawDefault = true; };
			using (Show(list))
			{
				// Pumping first lets the initial paint finish, so after Clear only draws caused by
				// UpdateItem are recorded.
				PumpUntil(() => false, 200);
				drawn.Clear();
				list.UpdateItem(1);
				PumpUntil(() => drawn.Contains(1), 1000);
				Assert.Contains(1, drawn);
			}
		}

		[Fact]
		public void VectorDiagramCentresTheVoltageTriangleAndRepaintsOnNewValues()
		{
			var diagram = new VectorDiagram();
			diagram.Voltage.Harmonic_L1.Amplitude = 100;
			diagram.Voltage.Harmonic_L2.Amplitude = 100;
			diagram.Voltage.Harmonic_L3.Amplitude = 100;
			// The angles as the readers write them, within one turn: U23 at 240°, U31 at 120°.
			diagram.Voltage.Harmonic_L2.Angle = 4 * Math.PI / 3;
			diagram.Voltage.Harmonic_L3.Angle = 2 * Math.PI / 3;
			var center = new DblPnt { x = 200, y = 150 };
			var p = new DblPnt[3];

			// Each voltage forms one side of the triangle, so three amplitudes of 100 give sides
			// of 100 whose centroid must fall on the given centre.
			diagram.CalcTriangleCoords(center, 1, ref p);

			Assert.Equal(200, (p[0].x + p[1].x + p[2].x) / 3, 6);
			Assert.Equal(150, (p[0].y + p[1].y + p[2].y) / 3, 6);
			Assert.Equal(100, Math.Sqrt(Math.Pow(p[2].x - p[1].x, 2) + Math.Pow(p[2].y - p[1].y, 2)), 6);
			Assert.Equal(100, Math.Sqrt(Math.Pow(p[0].x - p[2].x, 2) + Math.Pow(p[0].y - p[2].y, 2)), 6);

			int paints = 0;
			diagram.Paint += (s, e) => paints++;
			using (Show(diagram))
			{
				PumpUntil(() => false, 200);
				// Paints caused by showing are ignored; only a paint after the new current
				// amplitude counts.
				paints = 0;
				diagram.Current.Harmonic_L1.Amplitude = 5;
				PumpUntil(() => paints > 0, 1000);
				Assert.True(paints > 0);
			}
		}
	}
}

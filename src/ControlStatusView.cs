/*
 * Draws one toot: the avatar at the top left, a header line with the display name, @acct and local
 * time, and the wrapped body below. Setting Status works out the strings and the image once, so
 * OnPaint only lays them out. With FitHeight on, UpdateHeight sets Height to fit the measured body
 * whenever the status, font or width changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lorronix.Mastodon;

namespace Lorronix
{
	public class ControlStatusView : UserControl
	{
		private const int AvatarSize = 48;
		private const int Spacing = 3;
		private const TextFormatFlags BodyFlags = TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix | TextFormatFlags.TextBoxControl;
		private const TextFormatFlags LineFlags = TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;

		private StatusClass status;
		private Font textFont;
		private bool fitHeight;
		private Image avatar;
		private string name = string.Empty;
		private string acct = string.Empty;
		private string time = string.Empty;
		private string text = string.Empty;

		public ControlStatusView()
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
			textFont = Font;
		}

		public IImageAccess iPrimary { get; set; }

		public StatusClass Status
		{
			get { return status; }
			set
			{
				status = value;
				if (status == null)
				{
					avatar = null;
					name = acct = time = text = string.Empty;
				}
				else
				{
					// With no iPrimary the avatar stays null, and OnPaint then skips the image but
					// still draws the text.
					avatar = iPrimary?.GetCachedImage(status.account.avatar_static);
					name = ControlInstanceView.PlainString(status.account.display_name_fix);
					acct = "@" + status.account.unique_acct;
					time = status.created_at.ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
					text = ControlInstanceView.PlainStringMultiline(status.content);
					// A content warning goes on its own line above the body, so it is measured and
					// drawn with it.
					if (!string.IsNullOrEmpty(status.spoiler_text))
					{
						text = status.spoiler_text + "\n" + text;
					}
				}
				// The height is set before Invalidate, so the repaint uses the final size.
				UpdateHeight();
				Invalidate();
			}
		}

		public bool FitHeight
		{
			get { return fitHeight; }
			set
			{
				fitHeight = value;
				UpdateHeight();
			}
		}

		public Font TextFont
		{
			get { return textFont; }
			set
			{
				textFont = value;
				UpdateHeight();
				Invalidate();
			}
		}

		/// <summary>
		/// With Spacing 3 and AvatarSize 48, the text starts at x = 54. With a 12-pixel font the
		/// body starts at y = 18, and a 300-wide control gives a body 243 wide. The floor of 1
		/// keeps the measuring width positive on a narrow control.
		/// </summary>
		private int TextLeft => Spacing * 2 + AvatarSize;
		private int BodyTop => Spacing + textFont.Height + Spacing;
		private int BodyWidth => Math.Max(1, ClientSize.Width - TextLeft - Spacing);

		private void UpdateHeight()
		{
			if (!fitHeight) return;
			var body = TextRenderer.MeasureText(text, textFont, new Size(BodyWidth, int.MaxValue), BodyFlags);
			// The control is never shorter than the avatar and its margins (54). For example, a
			// 36-pixel body with a 12-pixel font gives 18 + 36 + 3 = 57.
			Height = Math.Max(Spacing * 2 + AvatarSize, BodyTop + body.Height + Spacing);
		}

		/// <summary>
		/// A change of width changes the wrapping. The Height set here raises this event again, but
		/// the nested pass works out the same value, so it settles.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			UpdateHeight();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (status == null) return;
			var g = e.Graphics;
			if (avatar != null)
			{
				g.DrawImage(avatar, new Rectangle(Spacing, Spacing, AvatarSize, AvatarSize));
			}
			// Header: name and @name at the left, the time at the right.
			int timeWidth = TextRenderer.MeasureText(time, textFont, Size.Empty, LineFlags).Width;
			// The time is right-aligned by measuring its width first.
			int timeLeft = ClientSize.Width - Spacing - timeWidth;
			TextRenderer.DrawText(g, time, textFont, new Rectangle(timeLeft, Spacing, timeWidth, textFont.Height), SystemColors.GrayText, LineFlags);
			int headRight = timeLeft - Spacing * 2;
			// The name is cut, with an ellipsis, to the room left before the time. Math.Max keeps
			// the width from going negative when the control is narrow.
			int nameWidth = Math.Min(TextRenderer.MeasureText(name, textFont, Size.Empty, LineFlags).Width, Math.Max(0, headRight - TextLeft));
			TextRenderer.DrawText(g, name, textFont, new Rectangle(TextLeft, Spacing, nameWidth, textFont.Height), ForeColor, LineFlags);
			int acctLeft = TextLeft + nameWidth;
			// @acct starts where the name ends and gets whatever room is left.
			TextRenderer.DrawText(g, acct, textFont, new Rectangle(acctLeft, Spacing, Math.Max(0, headRight - acctLeft), textFont.Height), SystemColors.GrayText, LineFlags);
			// With FitHeight off, the body is clipped at the control's bottom edge.
			TextRenderer.DrawText(g, text, textFont, new Rectangle(TextLeft, BodyTop, BodyWidth, ClientSize.Height - BodyTop), ForeColor, BodyFlags);
		}
	}
}

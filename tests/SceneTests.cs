/*
 * Runs the real view in a window and checks its output. These are pixels read back from the screen
 * after a paint, and state changed by synthetic mouse and keyboard messages fed straight to the
 * message filters. Show builds the window through Program.CreateForm, At maps plane coordinates to
 * screen pixels, and Send packs a message's coordinates into LParam.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using loadModel;
using Xunit;

public class SceneTests
{
    /// <summary>
    /// The expected clear colour, held as a signed ARGB int so it compares directly with
    /// Color.ToArgb results.
    /// </summary>
    const int background = unchecked((int)0xFF00004C);

    // Shows the view as the program does and reads back its pixels
    static Bitmap Show(MyGLView view)
    {
        using (Form form = Program.CreateForm(view))
        {
            form.Show();
            // Refresh paints synchronously, so the frame is drawn before the screen is captured.
            view.Refresh();
            Bitmap shot = new Bitmap(view.Width, view.Height);
            // This copies from the screen, so the window must be visible and uncovered. The bitmap
            // stays usable after the form is disposed.
            Graphics.FromImage(shot).CopyFromScreen(view.PointToScreen(Point.Empty), Point.Empty, shot.Size);
            return shot;
        }
    }

    // The colour at a point of the plane z = 0
    static int At(Bitmap shot, float x, float y)
    {
        // x grows right and y grows up. For example, (30, 0) maps to pixel (790, 384) because 512
        // + 30 * 9.27 = 790.1.
        return shot.GetPixel((int)(512 + x * 9.27f), (int)(384 - y * 9.27f)).ToArgb();
    }

    static void Send(IMessageFilter filter, int message, int wParam, int x, int y)
    {
        // Puts y in the high 16 bits and x in the low 16, so (10, 10) gives 0xA000A.
        Message m = Message.Create(IntPtr.Zero, message, (IntPtr)wParam, (IntPtr)(y << 16 | x));
        filter.PreFilterMessage(ref m);
    }

    [Fact]
    public void ShowsTeapotModelAndFloorOnTheBackground()
    {
        Bitmap shot = Show(new MyGLView());
        // Above the centre the background is expected, while both sides and below must be covered.
        Assert.Equal(background, At(shot, 0, 30));
        Assert.NotEqual(background, At(shot, 30, 0));
        Assert.NotEqual(background, At(shot, -30, 0));
        Assert.NotEqual(background, At(shot, 0, -20.5f));
    }

    [Fact]
    public void RightDragTurnsAndRaisesAndWheelZooms()
    {
        MyGLView view = new MyGLView();
        Show(view);
        MyMouse mouse = new MyMouse(view.gl);
        // Right button down at (10, 10), a wheel step, then a move to (15, 17), which is a drag of
        // (5, 7).
        Send(mouse, 0x200, 0, 10, 10);
        Send(mouse, 0x204, 0, 10, 10);
        Send(mouse, 0x20A, 120 << 16, 500, 500);
        Send(mouse, 0x200, 0, 15, 17);
        Send(mouse, 0x205, 0, 15, 17);
        Send(mouse, 0x201, 0, 15, 17);
        Send(mouse, 0x200, 0, 30, 30);
        // The 5 and 7 are the horizontal and vertical parts of that drag.
        Assert.Equal(5, view.gl.monkey.rotate.Y);
        Assert.Equal(7, view.gl.my);
        Assert.Equal(103, view.gl.mz);
        Assert.StartsWith("Mouse: +(15, 13) MOVE", mouse.ToString());
        // A second read gives only the prefix, so reading the text empties it.
        Assert.Equal("Mouse: ", mouse.ToString());
    }

    [Fact]
    public void KeyboardListsTheKeysHeld()
    {
        MyGLView view = new MyGLView();
        Show(view);
        MyKeyboard keyboard = new MyKeyboard(view.gl);
        // Key A down, then up. The text ends with the keys held.
        Send(keyboard, 0x100, (int)Keys.A, 0, 0);
        Assert.EndsWith(": A", keyboard.ToString());
        Send(keyboard, 0x101, (int)Keys.A, 0, 0);
        Assert.EndsWith(": ", keyboard.ToString());
    }
}

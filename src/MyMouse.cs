/*
 * Turns mouse input into scene changes on a shared MyGL: while button 2 is held, horizontal motion
 * spins the monkey and vertical motion raises the eye, the wheel moves the eye along z, and each
 * event requests a repaint.
 */
using System;
using CsGL.Util;
using CsGL.OpenGL;

namespace loadModel
{
    public class MyMouse : Mouse
    {
        MyGL model;// Specifics to this file
        private String lastEvent;
        bool isrightdown = false;
        public MyMouse(MyGL m)
        {
            model = m;
        }
        public override string ToString()
        {
            // This code here is specific to this class 
            String result = "Mouse: " + lastEvent;
            lastEvent = null;
            return result;
        }
        public override void MouseEvent(Event e, int dx, int dy)
        {
            // This is specific to this class
            lastEvent = "+(" + dx + ", " + dy + ") " + e;

            // The flag persists between events, so every move reported between button 2's DN and
            // UP keeps applying dx and dy.
            if (e.type == Mouse.EventType.DN && e.button == 2)
            {
                isrightdown = true;
            }

            if (e.type == Mouse.EventType.UP && e.button == 2)
            {
                isrightdown = false;
            }

            if (isrightdown == true)
            {
                model.monkey.rotate.Y += dx;
            }
            if (isrightdown == true)
            {
                model.my += dy;
            }

            // A wheel value of 120 adds 3 to mz.
            if (e.wheel != 0) model.mz += e.wheel/40;

            model.Invalidate();
        }
    }
    
}

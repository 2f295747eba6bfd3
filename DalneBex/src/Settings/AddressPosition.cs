/*
 * Holds a rectangle as integer left, top, width and height, and is marked serializable for binary
 * and XML storage. The parameterless constructor and the public setters let XML serialization
 * rebuild an instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace DalneBex.Settings
{
    [Serializable]
    [ComVisibleAttribute(false)]
    public class AddressPosition
    {
        private int _left;
        private int _top;
        private int _width;
        private int _height;

        public AddressPosition()
        {
        }
        public AddressPosition(int left, int top, int width, int height)
        {
            this._left = left;
            this._top = top;
            this._width = width;
            this._height = height;
        }
        public int Left
        {
            get { return _left; }
            set { _left = value; }
        }
        public int Top
        {
            get { return _top; }
            set { _top = value; }
        }
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }
        /// <summary>
        /// Only size is checked: a width or height of zero or less is an error, so (5, 5, 0, 40) is
        /// one. Negative Left or Top values pass.
        /// </summary>
        public bool IsError
        {
            get
            {
                if (Width <= 0 || Height <= 0)
                {
                    return true;
                }
                return false;
            }
        }
    }
}

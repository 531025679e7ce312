using System;
using System.Drawing;

namespace Lorletor.Utils
{
    /// <summary>
    /// A feature that can be provided within a GUI application.
    /// </summary>
    public abstract class GuiFeature
    {
        /// <summary>The InterfaceProvider to use.</summary>
        public InterfaceProvider Interface;
        /// <summary>The name of the menu it goes under</summary>
        public abstract string MenuName { get; }
        /// <summary>The name of the menu item</summary>
        public abstract string MenuItem { get; }
        /// <summary>The icon used for the menu item</summary>
        public abstract Image MenuIcon { get; }
        /// <summary>Performs the task in the GUI, using the InterfaceProvider that is passed in.  Normally this is a strongly typed provider</summary>
        /// <param name="ip"></param>
        /// <param name="sender"></param>
        /// <param name="ea"></param>
        public abstract void Call(InterfaceProvider ip, object sender, EventArgs ea);
        /// <summary>
        /// Performs the task in the GUI, using the InterfaceProvider that is assigned to the object.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ea"></param>
        public void Call(object sender, EventArgs ea) { this.Call(this.Interface, sender, ea); }
    }

    /// <summary>
    /// Provides a way to add features to a form without adding large numbers of methods to the class.
    /// This lets us consolodate on the number of methods in a class, which is nice.
    /// </summary>
    public class Feature<T>
    {
        /// <summary>
        /// The sender arrives typed as T, so handlers need no cast. Name and delegate are fixed at
        /// construction.
        /// </summary>
        public delegate void Implementation(InterfaceProvider ip, T sender);
        /// <summary>The name of the feature</summary>
        public readonly string Name;
        /// <summary>The feature method</summary>
        public readonly Implementation Impl;
        /// <summary>Constructs a feature with a method</summary>
        /// <param name="n">The name of the feature</param>
        /// <param name="i">The method</param>
        public Feature(string n, Implementation i) { this.Name = n; this.Impl = i; }
    }
}

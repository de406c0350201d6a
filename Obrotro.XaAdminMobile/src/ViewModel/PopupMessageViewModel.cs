/*
 * Holds a popup message's text and display settings. The settings start as bold, centered text at
 * size 18 and can be changed later, while the message is fixed at construction.
 */
using System;
using System.Windows;

namespace Obrotro.XaAdminMobile.ViewModel
{
    internal class PopupMessageViewModel
    {
        public const double DefaultFontSize = 18;

        public PopupMessageViewModel(string message)
        {
            Message = message;
            FontSize = DefaultFontSize;
            Alignment = TextAlignment.Center;
            FontWeight = FontWeights.Bold;
        }

        public String Message { get; private set; }
        public FontWeight FontWeight { get; set; }
        public TextAlignment Alignment { get; set; }
        public double FontSize { get; set; }
    }
}

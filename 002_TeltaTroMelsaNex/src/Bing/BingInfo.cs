/*
 * Exposes a fixed map key string through a static read-only property.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace TeltaTro.MelsaNex.Bing
{
    public class BingInfo
    {
        public static String Key
        {
            get
            {
                return "YOUR_BING_MAPS_KEY";
            }
        }
    }
}

using System;

namespace Gauges
{
   public enum GaugeTypeEnum
   {
      ANALOG,
      DIGITAL
   }

   /// <summary>
   /// How a gauge that combines two meters joins their readings: meter 1 (op) meter 2.
   /// </summary>
   public enum CombineMethodEnum
   {
      Add,
      Subtract,
      Multiply,
      Divide
   }

   /// <summary>
   /// A gauge window's options, edited in the options dialog and saved with the window.
   /// </summary>
   public class GaugeSettings
   {
      public GaugeSettings()
      {
         AutoRange = true;
         TickFrequency = 1;
         MajorTick = 10;
         MinorTick = 5;
         ShowMin = true;
         ShowMax = true;
         Symbol = String.Empty;
      }

      public bool AutoRange { get; set; }
      public double TickFrequency { get; set; }
      public double MajorTick { get; set; }
      public double MinorTick { get; set; }
      public double? MinValue { get; set; }
      public double? MaxValue { get; set; }
      public bool ShowMin { get; set; }
      public bool ShowMax { get; set; }
      public bool CombineMeters { get; set; }
      public CombineMethodEnum CombineMethod { get; set; }
      public string Symbol { get; set; }
   }
}

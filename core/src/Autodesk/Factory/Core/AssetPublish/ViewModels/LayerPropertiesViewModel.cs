// The product's own layer tab view model (missing from the sources): whether the asset goes on its own
// layer, that layer's name and colour; the choices come from the default layer file (Layers.txt beside
// the program: one "name,colourIndex" per line).
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Factory.Core.Data.AssetService.Objects;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetPublish.ViewModels
{
    public class LayerPropertiesViewModel : ObservableObject
    {
        private string m_layerName;
        private bool m_define;

        public LayerPropertiesViewModel(FactoryLayer layer)
        {
            m_define = layer != null;
            m_layerName = layer?.Name ?? string.Empty;
            ColorIndex = layer?.ColorIndex ?? 7;
        }

        public List<FactoryLayer> Layers { get; } = new List<FactoryLayer>();
        public byte ColorIndex { get; set; }
        public int ColorRgb => GetACADColorIndexRGBValue(ColorIndex);

        public string LayerName
        {
            get => m_layerName;
            set { m_layerName = value; RaisePropertyChanged(); }
        }

        public bool DefineAutomaticLayering
        {
            get => m_define;
            set { m_define = value; RaisePropertyChanged(); }
        }

        /// <summary>Valid unless automatic layering is on without a layer name.</summary>
        public bool IsDataValid => !DefineAutomaticLayering || !string.IsNullOrWhiteSpace(LayerName);

        public FactoryLayer LayerProperty => new FactoryLayer { Name = LayerName, ColorIndex = ColorIndex };

        public virtual int GetACADColorIndexRGBValue(byte colorIndex) => 0;

        public void ImportLayersFromDefaultLayerFile()
        {
            Layers.Clear();
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Layers.txt");
            if (!File.Exists(file))
                return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split(',');
                if (parts.Length == 2 && byte.TryParse(parts[1].Trim(), out byte color))
                    Layers.Add(new FactoryLayer { Name = parts[0].Trim(), ColorIndex = color });
            }
        }
    }
}

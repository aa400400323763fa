// Stand-in for the portal's web API: the PDFs it renders (record summaries, acknowledgment forms, bills).
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using BELMEZA.SP.Shared.Models.Entities.Database.SP;
using BELMEZA.SP.Shared.Models.Entities.Database.SP.Base;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace BELMEZA.SP.Stubs.WebApi
{
    /// <summary>
    /// Writes a title and "label: value" lines to a small PDF.
    /// </summary>
    public static class Pdf
    {
        private const string FontFile = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

        static Pdf() => GlobalFontSettings.FontResolver ??= new DejaVuFontResolver();

        /// <summary>
        /// Lists the record's own values: texts, numbers, dates, flags and the lookup texts of its
        /// navigations. Ids, byte arrays and collections are left out.
        /// </summary>
        public static byte[] FromRecord(string title, object record, params (string Label, string? Value)[] extraLines) =>
            Write(title, record.GetType().GetProperties()
                .Where(p => p.GetIndexParameters().Length == 0 && p.GetCustomAttributes(typeof(JsonIgnoreAttribute), true).Length == 0
                    && p.GetCustomAttributes(typeof(NotMappedAttribute), true).Length == 0)
                .Select(p => (Label: Regex.Replace(p.Name, "(?<=[a-z])(?=[A-Z])", " "), Value: Text(p.GetValue(record))))
                .Where(l => l.Value != null)
                .Concat(extraLines));

        public static byte[] Write(string title, IEnumerable<(string Label, string? Value)> lines)
        {
            using var document = new PdfDocument();
            var titleFont = new XFont(DejaVuFontResolver.Family, 14, XFontStyleEx.Bold);
            var font = new XFont(DejaVuFontResolver.Family, 9);
            XGraphics? gfx = null;
            double y = 0;

            void Line(string text, XFont f, double height)
            {
                if (gfx == null || y > 800)
                {
                    gfx?.Dispose();
                    gfx = XGraphics.FromPdfPage(document.AddPage());
                    y = 50;
                }
                gfx.DrawString(text, f, XBrushes.Black, 40, y);
                y += height;
            }

            Line(title, titleFont, 26);
            foreach (var (label, value) in lines)
                foreach (var chunk in (label + ": " + value).ReplaceLineEndings(" ").Chunk(100))
                    Line(new string(chunk), font, 13);
            gfx?.Dispose();

            using var stream = new MemoryStream();
            document.Save(stream);
            return stream.ToArray();
        }

        private static string? Text(object? value) => value switch
        {
            string s => s,
            DateTime d => d.ToString("u", CultureInfo.InvariantCulture),
            bool or int or long or decimal or double or Enum => Convert.ToString(value, CultureInfo.InvariantCulture),
            StringValueTableBase v => v.Value,
            State s => s.Value,
            _ => null,
        };

        /// <summary>
        /// PDFsharp finds no fonts by itself on Linux: every face is DejaVu Sans from the system fonts.
        /// </summary>
        private sealed class DejaVuFontResolver : IFontResolver
        {
            public const string Family = "DejaVu Sans";

            private static readonly Lazy<byte[]> Font = new(() => File.ReadAllBytes(FontFile));

            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic) => new(Family, bold, italic);

            public byte[] GetFont(string faceName) => Font.Value;
        }
    }
}

using Xunit;

namespace CutLog.Tests
{
    /// <summary>Правила реальной длины доски, на которых стоят карта, аналитика, отчет и печать</summary>
    public class LengthRulesTests
    {
        // бревно 300 мм с комлем 320, длина 6000, сердцевина 50 (все удвоено)
        static log_describe Log()
        {
            return new log_describe { d_main = 600, d_ext = 640, d_zabolon = 600, d_nuclear = 100, llog = 12000 };
        }

        [Fact]
        public void GetLengthReal_gives_each_zone_its_length()
        {
            bool inside = true;
            // угол в сердцевине
            Assert.Equal(0, CutLogDatabase.GetLengthReal(ref inside, Log(), 20, -20, 40, 40, 12000, false));
            Assert.False(inside);
            // доска пересекает ось рядом с центром: ближе половины сердцевины
            Assert.Equal(0, CutLogDatabase.GetLengthReal(ref inside, Log(), 40, -100, 60, 200, 12000, false));
            // целиком внутри заболони: полная длина, не длиннее бревна
            Assert.Equal(8000, CutLogDatabase.GetLengthReal(ref inside, Log(), 200, -100, 40, 200, 8000, false));
            Assert.True(inside);
            Assert.Equal(12000, CutLogDatabase.GetLengthReal(ref inside, Log(), 200, -100, 40, 200, 14000, false));
            // дальний угол (диаметр 620.3) между заболонью и комлем: длина укорачивается
            Assert.Equal(5903, CutLogDatabase.GetLengthReal(ref inside, Log(), 110, 270, 20, 20, 12000, false));
            Assert.True(inside);
            Assert.Equal(4000, CutLogDatabase.GetLengthReal(ref inside, Log(), 110, 270, 20, 20, 4000, false));
            // перевернутая доска меняет ширину и высоту: 20 x 60 лежа выходит за комель
            Assert.Equal(0, CutLogDatabase.GetLengthReal(ref inside, Log(), 110, 270, 20, 60, 12000, false));
            Assert.Equal(5903, CutLogDatabase.GetLengthReal(ref inside, Log(), 110, 270, 20, 20, 12000, true));
            // за комлем
            Assert.Equal(0, CutLogDatabase.GetLengthReal(ref inside, Log(), 110, 300, 20, 40, 12000, false));
            Assert.False(inside);
        }

        [Fact]
        public void GetLengthShort_falls_linearly_in_the_sapwood_and_GetHWMax_inverts_it()
        {
            log_describe d = new log_describe { d_ext = 400, d_zabolon = 200, llog = 6000 };
            Assert.Equal(6000, CutLogDatabase.GetLengthShort(d, 60, 80));
            Assert.Equal(3000, CutLogDatabase.GetLengthShort(d, 90, 120));
            Assert.Equal(0, CutLogDatabase.GetLengthShort(d, 120, 160));
            Assert.Equal(120, CutLogDatabase.GetHWMax(d, 90, 3000));
        }
    }
}

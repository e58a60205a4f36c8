/*
 * Builds the command text for printing an offset test chart: a header that selects the feeder, one
 * of two fixed drawing sequences chosen by page size, and a closing EXIT. PrintTestChartOp writes
 * this string over TCP, so the text returned by ToString is exactly what the printer receives.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class TestChartValue
    {
        /// <summary>
        /// The numeric value of the feeder is written into the PSRC command. These values match
        /// PrinterOffsetValue.Feeder, but the two enums are separate types.
        /// </summary>
        private readonly Feeder feeder;
        private readonly PageSize pageSize;

        public TestChartValue(Feeder feeder, PageSize pageSize)
        {
            this.feeder = feeder;
            this.pageSize = pageSize;
        }

        public override string ToString()
        {
            // For example, Cassette2 starts the text with "!R! SEM 0; PSRC 2; ".
            string request =
                "!R! SEM 0; PSRC " + ((int)feeder).ToString() + "; ";
            // Only A4 selects the first layout; Letter, and any other integer cast to PageSize,
            // falls through to the second layout.
            if (pageSize == PageSize.A4)
            {
                // The A4 layout stays in unit C throughout and labels itself "Offset Chart (A4)".
                // The literal pieces are joined with no separator, so each piece must end with a
                // semicolon or the next must begin with one. Some commands here are closed only at
                // the start of the following piece.
                request +=
                    "UNIT C;MZP 0,0;BOX 20,28.7;BOX 10,28.7;BOX 20,5;PMZP 5,1.5;PDRP -1,1,2,0,-1,-1;FILL 1;MZP 4.5,2.5; BLK 1,1;FILL 1;PMZP 15,1.5;PDRP -1,1,2,0,-1,-1;FILL 1;MZP 14.5,2.5;BLK 1,1;FILL 1;MZP 3.8,8.8;BOX 3,4;MZP 3.5,8.5; GPAT 1;SIMG 6;BLK 3,4;BOX 3,4;BOX 1.5,4;BOX 3,1;GPAT 0;MZP 2,8;DRP 5.5,0;MZP 3,7;DRP 0,7;PMZP 7.5,8; "+
                    "PDRP -0.25,-0.1,0,0.2,0.25,-0.1;FILL 1;PMZP 3,14;PDRP -0.1,-0.25,0.2,0,-0.1,0.25;FILL 1;MZP 13,8.5;BOX 3,4;BOX 1.5,4; " +
                    "BOX 3,1;PMZP 13.75,8.7;PDRP -0.2,0.2,0.4,0,-0.2,-0.2;FILL 1;MZP 13.65,8.9;BLK 0.2,0.2;FILL 1;PMZP 15.25,8.7; " +
                    "PDRP -0.2,0.2,0.4,0,-0.2,-0.2;FILL 1;MZP 15.16,8.9;BLK 0.2,0.2;FILL 1;MZP 16.5,7.5;DRP 0,4;PMZP 16.5,7.5; " +
                    "PDRP -0.1,0.25,0.2,0,-0.1,-0.25;FILL 1;PMZP 16.5,11.5;PDRP -0.1,-0.25,0.2,0,-0.1,0.25;FILL 1;MZP 13,17.5;" +
                    "BOX 3,4; BOX 1.5,4;BOX 3,1;MZP 12.5,22;DRP 4,0;PMZP 13.75,17.7;PDRP -0.2,0.2,0.4,0,-0.2,-0.2;FILL 1;" +
                    "MZP 13.66,17.9;BLK 0.2,0.2;FILL 1;PMZP 15.25,17.7;PDRP -0.2,0.2,0.4,0,-0.2,-0.2;FILL 1;MZP 15.16,17.9;" +
                    "BLK 0.2,0.2;FILL 1;PMZP 16.5,22; PDRP -0.25,-0.1,0,0.2,0.25,-0.1;FILL 1;PMZP 12.5,22;PDRP 0.25,0.1,0,-0.2,-0.25,0.1;" +
                    "FILL 1;FONT 6;MAP 7.8,8.2;TEXT \"+X\"; MAP 2.8,14.5;TEXT \"+Y\";MAP 16.3,7;TEXT \"(-)\";MAP 16.3,12.2;TEXT \"(+)\";MAP 11.8,22;TEXT \"(-)\";" +
                    "MAP 16.7,22;TEXT \"(+)\"; FONT 6;MAP 4,13.5;TEXT \"Image shift\";MAP 14,13.5;TEXT \"Timing\";MAP 14,23;TEXT \"Center\";MAP 13,28;" +
                    "FSET 1p20h20v0s0b0T; TEXT \"Offset Chart (A4)\";LPRF;RES;";
            }
            else
            {
                request +=
                    "UNIT I;MZP 0,0;BOX 8.3,10.7;" +
                    "BOX 4.15,10.7;BOX 8.3,1.97;UNIT C;PMZP 5.05,1.5;" +
                    "PDRP -1,1,2,0,-1,-1;FILL 1; " +
                    "MZP 4.55,2.5;BLK 1,1;FILL 1;PMZP 15.5,1.5;PDRP -1,1,2,0,-1,-1;FILL 1;" +
                    "MZP 15,2.5;BLK 1,1;" +
                    "FILL 1;MZP 4.3,8.8;BOX 3,4; " +
                    "MZP 4,8.5;GPAT 1;SIMG 6;BLK 3,4;BOX 3,4;" +
                    "BOX 1.5,4;BOX 3,1;" +
                    "GPAT 0;MZP 2.5,8;" +
                    "DRP 5.5,0;" +
                    "MZP 3.5,7;DRP 0,7;" +
                    "PMZP 8,8; " +
                    "PDRP -0.25,-0.1,0,0.2,0.25,-0.1;" +
                    "FILL 1;" +
                    "PMZP 3.5,14;" +
                    "PDRP -0.1,-0.25,0.2,0,-0.1,0.25;" +
                    "FILL 1;" +
                    "MZP 13.5,8.5;BOX 3,4; " +
                    "BOX 1.5,4;BOX 3,1;" +
                    "PMZP 14.25,8.7;PDRP -0.2,0.2,0.4,0,-0.2,-0.2" +
                    ";FILL 1;" +
                    "MZP 14.16,8.9;BLK 0.2,0.2;" +
                    "FILL 1;" +
                    "PMZP 15.75,8.7; " +
                    "PDRP -0.2,0.2,0.4,0,-0.2,-0.2" +
                    ";FILL 1;" +
                    "MZP 15.66,8.9;BLK 0.2,0.2;" +
                    "FILL 1;MZP 17,7.5;DRP 0,4;" +
                    "PMZP 17,7.5; PDRP -0.1,0.25,0.2,0,-0.1,-0.25;FILL 1;" +
                    "PMZP 17,11.5;PDRP -0.1,-0.25,0.2,0,-0.1,0.25;FILL 1;" +
                    "MZP 13.5,17.5;BOX 3,4; " +
                    "BOX 1.5,4;BOX 3,1;" +
                    "MZP 13,22;DRP 4,0;" +
                    "PMZP 14.25,17.7;PDRP -0.2,0.2,0.4,0,-0.2,-0.2;FILL 1;" +
                    "MZP 14.16,17.9;BLK 0.2,0.2; FILL 1;" +
                    "PMZP 15.75,17.7;PDRP -0.2,0.2,0.4,0,-0.2,-0.2;FILL 1;" +
                    "MZP 15.66,17.9;BLK 0.2,0.2;" +
                    "FILL 1;PMZP 17,22; PDRP -0.25,-0.1,0,0.2,0.25,-0.1;FILL 1;" +
                    "PMZP 13,22;PDRP 0.25,0.1,0,-0.2,-0.25,0.1;" +
                    "FILL 1;FONT 6;MAP 8.3,8.1;TEXT \"+X\"; MAP 3.3,14.5;TEXT \"+Y\";" +
                    "MAP 16.8,7;TEXT \"(-)\";MAP 16.8,12.2;TEXT \"(+)\";" +
                    "MAP 12.3,22.1;TEXT \"(-)\";" +
                    "MAP 17.2,22.1; TEXT \"(+)\";" +
                    "FONT 6;MAP 4.5,13.5;" +
                    "TEXT \"Image shift\";" +
                    "MAP 14.5,13.5;TEXT \"Timing\";MAP 14.5,23;TEXT \"Center\";" +
                    "MAP 13.5,26; FSET 1p20h20v0s0b0T;" +
                    "TEXT \"Offset Chart (LT)\";" +
                    "LPRF;RES;";

            }

            // Both layouts end with LPRF;RES; and share this closing EXIT, so a new layout branch
            // should not add its own.
            request += "EXIT;";

            return request;

        }

        public enum Feeder
        {
            MPTray = 0,
            Cassette1 = 1,
            Cassette2 = 2
        }

        /// <summary>
        /// With default numbering, A4 is 0 and Letter is 1.
        /// </summary>
        public enum PageSize
        {
            A4,
            Letter
        }
    }

}

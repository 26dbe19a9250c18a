/*
 * Drives the map-layout tab end to end: saving a layout to a file, loading it back to draw the
 * grid and animate the walk, previewing, uploading to a local server process and applying a
 * layout. Open seeds the account's VisitTable[0] and profile before the form opens, so the form
 * reads them when the map is chosen. Each test then calls handlers by name and answers their
 * dialogs. Drawn results are checked pixel by pixel against colours at computed cell positions,
 * and Dispose closes the form and deletes every temp file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Session2;
using App.StringsC;
using Jayrock.Json;
using Jayrock.Json.Conversion;
using net.zaltaro.common;
using net.zaltaro.game.logic.msg;
using Persistence;
using Xunit;

namespace GameClient2.Tests
{
    /// <summary>
    /// The map-layout tab on map 1 (id 0) of the data file: a 10x8 grid whose walk runs from the
    /// end cell (9,0) to the cell beside the start (1,4).
    /// </summary>
    public class MapToolTests : IDisposable
    {
        private MainForm form;
        private string qq;
        /// <summary>
        /// Holds the paths handed out by TempFile; Dispose deletes them all, even when a test fails
        /// part way through.
        /// </summary>
        private readonly List<string> files = new List<string>();

        // A layout whose items leave one corridor: (9,0) left to (6,0), down to (6,4), left to (1,4).
        private static MseMapInfo Layout()
        {
            // perfactLvl 3 comes back as perfectLvl in the saved JSON.
            var map = new MseMapInfo { perfactLvl = 3 };
            map.items.Add(new ItemOnMap { id = "a", propid = 702, posX = 5, posY = 2, direction = 1 });
            map.items.Add(new ItemOnMap { id = "b", propid = 700, posX = 5, posY = 3, direction = 1 });
            map.items.Add(new ItemOnMap { id = "c", propid = 703, posX = 8, posY = 3, direction = 3 });
            map.items.Add(new ItemOnMap { id = "d", propid = 701, posX = 7, posY = 1, direction = 9 });
            map.items.Add(new ItemOnMap { id = "e", propid = 706, posX = 7, posY = 2, direction = 9 });
            map.items.Add(new ItemOnMap { id = "g", propid = 704, posX = 4, posY = 5, direction = 7 });
            map.items.Add(new ItemOnMap { id = "h", propid = 710, posX = 9, posY = 1, direction = 7 });
            map.items.Add(new ItemOnMap { id = "i", propid = 701, posX = 1, posY = 3, direction = 3 });
            // In the saved rows, a gets type 2 from its power-up and d, with both kinds, gets type
            // 4; every other item saves type 1.
            map.powerup.Add(new ShelfPowerUp { itemId = "a", kind = 1 });
            map.powerup.Add(new ShelfPowerUp { itemId = "d", kind = 1 });
            map.powerup.Add(new ShelfPowerUp { itemId = "d", kind = 2 });
            return map;
        }

        /// <summary>The main window with account qq current, map 1 chosen and the title typed.</summary>
        private MainForm Open(string account, string title)
        {
            // qq is stored first so that Dispose can remove the profile this test adds.
            qq = account;
            SessionState.GetState(qq).VisitTable[0] = Layout();
            SessionState.Profiles[qq] = new UserProfile();
            form = FormDriver.Open();
            FormDriver.Set(form, "CurrentAccount", qq);
            // Index 0 is map 1, whose id 0 is the VisitTable key seeded above.
            FormDriver.Get<ComboBox>(form, "MapSelector").SelectedIndex = 0;
            Title(title);
            return form;
        }

        private void Title(string title)
        {
            FormDriver.Get<TextBox>(form, "MapFileTitleTextBox").Text = title;
        }

        public void Dispose()
        {
            // Only a test that opened the form added a profile, so the two are undone together.
            if (form != null)
            {
                form.Close();
                SessionState.Profiles.Remove(qq);
            }
            // File.Delete does nothing for a path that was never created, so unused temp names
            // cause no error.
            files.ForEach(File.Delete);
        }

        private string TempFile()
        {
            // A fresh GUID name per call keeps tests from sharing files; the file itself is not
            // created here.
            files.Add(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sla"));
            return files.Last();
        }

        private string[] Run(string handler, params object[] answers)
        {
            // The handler is called with a null sender and empty event arguments. The answers go
            // to the dialogs it raises, and the texts those dialogs showed are returned.
            return Dialogs.Answer(() => FormDriver.Call(form, handler, null, EventArgs.Empty), answers).ToArray();
        }

        private string SavedFile()
        {
            string file = TempFile();
            // The save dialog is answered with the path, so the layout lands in that file.
            Run("SaveMapFile", file);
            return file;
        }

        // The walk ends by writing its count under the grid, right of x=200 and below the date line.
        private static bool CountDrawn(Bitmap map)
        {
            // The scan starts at y 266, which is 8 rows of 30 pixels plus 26, the line the count
            // is drawn on.
            for (int x = 200; x < map.Width; x++)
                for (int y = 266; y < map.Height; y++)
                    if (map.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) return true;
            return false;
        }

        /// <summary>Loads the file, answers the walk's messages and waits for its count.</summary>
        private Bitmap LoadAndWalk(string file, out string[] seen)
        {
            Bitmap map = null;
            seen = Dialogs.Answer(() =>
            {
                FormDriver.Call(form, "LoadAndRenderMap", null, EventArgs.Empty);
                map = FormDriver.Get<Bitmap>(form, "MapBitmap");
                // The walk is still running when the load returns; waiting inside the Answer block
                // keeps the walk's messages among those collected.
                Assert.True(Dialogs.Wait(() => CountDrawn(map)));
            }, file).ToArray();
            return map;
        }

        // The walk's count text exactly as RunPathAnimation draws it on a blank map.
        private static void AssertCount(Bitmap map, int count)
        {
            var expected = new Bitmap(map.Width, map.Height);
            using (Graphics g = Graphics.FromImage(expected))
            {
                g.Clear(Color.White);
                // The font name and the text prefix come from the same resource calls, so a change
                // there makes this comparison fail even though CountDrawn passes.
                var font = new Font(ResourceStrings.ReadResourceString(1012373957, 923011089, 476872059), 9f, FontStyle.Regular);
                g.DrawString(ResourceStrings.ReadResourceString(134438010, 923011077, 476872051) + count, font, Brushes.Red, 200f, 8 * 30 + 26);
            }
            // Comparing the whole strip below the grid also catches stray drawing next to the
            // text.
            for (int x = 200; x < map.Width; x++)
                for (int y = 266; y < map.Height; y++)
                    Assert.Equal(expected.GetPixel(x, y), map.GetPixel(x, y));
        }

        // Whether the cell (x,y) of the 10-column grid (drawn mirrored) holds this colour.
        private static bool CellHas(Bitmap map, int x, int y, Color color)
        {
            for (int px = 0; px < 39; px++)
                for (int py = 0; py < 29; py++)
                    if (map.GetPixel((9 - x) * 40 + 6 + px, y * 30 + 6 + py).ToArgb() == color.ToArgb()) return true;
            return false;
        }

        [Fact]
        public void SavingMapOneWritesDesTextWithEveryItemAndPlainJsonUnderTheNamedTitle()
        {
            Open("map-save", "map1");
            string file = TempFile();
            // Saving under the title map1 raises only the Save As dialog and writes DES text that
            // must be decrypted before parsing.
            Assert.Equal(new[] { "Save As" }, Run("SaveMapFile", file));
            var saved = (JsonObject)JsonConvert.Import(JJMUtil.DesDecrypt(File.ReadAllText(file)));
            // itemNum is 12 for these 8 items, so it is not the length of appendJson.
            Assert.Equal("0 map1 3 12", saved["mapId"] + " " + saved["title"] + " " + saved["perfectLvl"] + " " + saved["itemNum"]);
            // createTime must fall within the 60 units before now on DateUtil's clock.
            Assert.InRange(Convert.ToInt64(saved["createTime"]), DateUtil.getCurTime() - 60, DateUtil.getCurTime());
            var items = (JsonArray)saved["appendJson"];
            var rows = Enumerable.Range(0, items.Count).Select(i => (JsonObject)items[i])
                .Select(o => o["posX"] + "," + o["posY"] + " " + o["propType"] + " " + o["direction"] + " " + o["type"]);
            // Rows follow the order the items were added, giving posX,posY then propType,
            // direction and type.
            Assert.Equal(new[] { "5,2 2 1 2", "5,3 0 1 1", "8,3 3 3 1", "7,1 1 9 4", "7,2 6 9 1", "4,5 4 7 1", "9,1 0 7 1", "1,3 1 3 1" }, rows);

            Title("obvinix");
            // Under another title the file is read as plain JSON without decrypting.
            var open = (JsonObject)JsonConvert.Import(File.ReadAllText(SavedFile()));
            Assert.Equal("obvinix 8", open["title"] + " " + ((JsonArray)open["appendJson"]).Count);
        }

        [Fact]
        public void SavingWithAnEmptyTitleAsksForOne()
        {
            Open("map-save", "  ");
            // A title of only spaces counts as empty: the save stops at this message and no file
            // is asked for.
            Assert.Equal(new[] { "请输入存档的标题" }, Run("SaveMapFile"));
        }

        [Fact]
        public void LoadingDrawsTheLayoutAndTheWalkEndsWithItsCount()
        {
            Open("map-load", "map1");
            string file = SavedFile();
            string[] seen;
            Bitmap map = LoadAndWalk(file, out seen);
            Assert.Equal(new[] { "Open" }, seen);
            // The bitmap is 460 by 300 and is the same object the PictureBox shows; LoadedFilePath
            // keeps the chosen path for the later upload and apply.
            Assert.Equal(new Size(460, 300), map.Size);
            Assert.Same(map, FormDriver.Get<PictureBox>(form, "MapPictureBox").Image);
            Assert.Equal(file, FormDriver.Get<string>(form, "LoadedFilePath"));

            Assert.True(CellHas(map, 9, 7, Color.Gray) && CellHas(map, 9, 7, Color.WhiteSmoke)); // blocked
            Assert.True(CellHas(map, 4, 0, Color.Gray) && !CellHas(map, 4, 0, Color.White));      // neutral
            Assert.True(CellHas(map, 1, 5, Color.Salmon) && CellHas(map, 9, 0, Color.Purple));    // start, end
            Assert.True(CellHas(map, 5, 1, Color.GreenYellow) && CellHas(map, 5, 2, Color.GreenYellow));
            Assert.True(CellHas(map, 8, 3, Color.Khaki) && CellHas(map, 7, 3, Color.Khaki));
            Assert.True(CellHas(map, 7, 1, Color.HotPink) && CellHas(map, 7, 2, Color.Bisque));
            Assert.True(CellHas(map, 4, 5, Color.LawnGreen) && CellHas(map, 3, 5, Color.LawnGreen));
            Assert.True(CellHas(map, 5, 3, Color.Pink) && CellHas(map, 9, 1, Color.Pink) && CellHas(map, 1, 3, Color.HotPink));
            Assert.True(CellHas(map, 5, 3, Color.Black)); // its label

            // The walk: a green dot on each cell after the first, none off the corridor.
            var walked = new[] { "8,0", "7,0", "6,0", "6,1", "6,2", "6,3", "6,4", "5,4", "4,4", "3,4", "2,4", "1,4" };
            Assert.All(walked, c => Assert.True(CellHas(map, int.Parse(c.Split(',')[0]), int.Parse(c.Split(',')[1]), Color.Green), c));
            // (2,2) is off the corridor and (9,0) is the first cell, so neither may hold green.
            Assert.False(CellHas(map, 2, 2, Color.Green) || CellHas(map, 9, 0, Color.Green));
            // Counted: a 2x2, d 1x4 (type 4), b, e, g 2, h on the first cell, i on the last.
            AssertCount(map, 14);

            // Under the grid: the map, the account and the file's creation time.
            var saved = (JsonObject)JsonConvert.Import(JJMUtil.DesDecrypt(File.ReadAllText(file)));
            var expected = new Bitmap(map.Width, map.Height);
            using (Graphics g = Graphics.FromImage(expected))
            {
                g.Clear(Color.White);
                // The line under the grid is drawn in red at (5,250) in 9-point 宋体, with the time
                // formatted from the saved createTime.
                g.DrawString("1地图,0账号," + DateUtil.toString(Convert.ToInt32(saved["createTime"])), new Font("宋体", 9), Brushes.Red, 5, 250);
            }
            // Rows 246 to 265 cover that line and stop just above the count strip that CountDrawn
            // scans.
            for (int x = 0; x < map.Width; x++)
                for (int y = 246; y < 266; y++)
                    Assert.Equal(expected.GetPixel(x, y), map.GetPixel(x, y));
        }

        [Fact]
        public void WalkStaysInsideTheGridAndStopsWhereNoWayIsOpen()
        {
            Open("map-edge", "x");
            string file = TempFile();
            // Row 0 leads left to column 6, then items on both sides lead it down to the bottom row.
            string items = string.Join(",", Enumerable.Range(1, 7).SelectMany(y => new[] { 5, 7 }.Select(x =>
                "{\"posX\":" + x + ",\"posY\":" + y + ",\"propType\":0,\"direction\":0}")));
            // The file is plain JSON holding only mapId and appendJson, and loading accepts it.
            File.WriteAllText(file, "{\"mapId\":0,\"appendJson\":[" + items + "]}");
            string[] seen;
            Bitmap map = LoadAndWalk(file, out seen);
            // After the Open dialog, the walk raises one more message when no way is open from the
            // bottom row.
            Assert.Equal(new[] { "Open", "hidden:55956276" }, seen);
            Assert.True(CellHas(map, 6, 7, Color.Green));
            // (6,8) and (5,8) lie below the 8-row grid, in the strip under it, so no dot may be
            // drawn there.
            Assert.False(CellHas(map, 6, 8, Color.Green) || CellHas(map, 5, 8, Color.Green));
        }

        [Fact]
        public void WalkThatComesBackOnItselfStopsWithItsMessageAndCountsUpToThere()
        {
            Open("map-loop", "x");
            string file = TempFile();
            // One item, counted on the first cell twice; the open grid makes the walk loop.
            File.WriteAllText(file, "{\"mapId\":0,\"appendJson\":[{\"posX\":9,\"posY\":1,\"propType\":0,\"direction\":7,\"type\":2}]}");
            string[] seen;
            Bitmap map = LoadAndWalk(file, out seen);
            Assert.Equal(new[] { "Open", "hidden:354544249" }, seen);
            // The count shown is the 2 gathered before the loop message stopped the walk.
            AssertCount(map, 2);
        }

        [Fact]
        public void PreviewShowsTheDrawnMap()
        {
            Open("map-preview", "map1");
            string[] seen;
            Bitmap map = LoadAndWalk(SavedFile(), out seen);
            // Preview raises no dialog; it opens a BitmapViewerForm that holds the same bitmap and
            // is sized to it.
            Run("OnPreviewClick");
            var viewer = Application.OpenForms.OfType<bn.BitmapViewerForm>().Single();
            Assert.Same(map, viewer.Controls.OfType<PictureBox>().Single().Image);
            Assert.Equal(map.Size, viewer.ClientSize);
            viewer.Close();
        }

        [Fact]
        public void UploadSendsTheLoadedFileAndLogsTheAnswer()
        {
            // The stand-in runs in its own process: its form parsing (System.Web) would replace
            // this process's configuration, and with it the program's server address.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GameServer.exe");
            // Output is redirected so the test can read the server's lines; port 18642 is passed
            // as its argument.
            var server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" 18642") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // Reading the first line waits until the process has started and printed its
                // banner, before anything is sent.
                Assert.StartsWith("Stand-in game server", server.StandardOutput.ReadLine());
                Open("map-upload", "map1");
                // Before a file is loaded, the upload stops at this message.
                Assert.Equal(new[] { "请先导入关卡文件" }, Run("UploadScript"));
                string file = SavedFile();
                string[] seen;
                LoadAndWalk(file, out seen);
                // After loading, the upload raises no dialog and logs the server's answer in the
                // account's History.
                Assert.Empty(Run("UploadScript"));
                string log = SessionState.GetState(qq).History.Cast<string>().Last();
                // The logged byte count equals the saved file's length in characters.
                Assert.EndsWith(" kept " + File.ReadAllText(file).Length + " bytes", log);
                // The stand-in notes what it kept (after any other requests it has printed).
                string line;
                // Lines are read until the upload line, skipping any other requests printed first;
                // a server that never prints that line would block the test here.
                while (!(line = server.StandardOutput.ReadLine()).Contains(" upload ")) { }
                Assert.Equal("map-upload upload " + Path.GetFileName(file), line);
            }
            finally
            {
                // Killing and waiting in finally frees the port for later runs, even after a
                // failed assertion.
                server.Kill();
                server.WaitForExit();
            }
        }

        [Fact]
        public void ApplyingALayoutPausesAutoUpdateReachesTheConfirmThenTheFailureMessage()
        {
            Open("map-apply", "map1");
            var profile = (UserProfile)SessionState.Profiles[qq];
            // AutoUpdate starts on so the test can watch it switch off during the apply and back
            // on afterwards.
            profile.AutoUpdate = true;
            FormDriver.Set(form, "LoadedFilePath", SavedFile());
            bool paused = false;
            var seen = Dialogs.Answer(() =>
            {
                FormDriver.Call(form, "OnSolveClicked", null, EventArgs.Empty);
                // The first wait records the pause; the second must see AutoUpdate restored before
                // the block ends.
                paused = Dialogs.Wait(() => !profile.AutoUpdate);
                Assert.True(Dialogs.Wait(() => profile.AutoUpdate));
            }, DialogResult.OK, DialogResult.OK);
            Assert.True(paused);
            // Confirmed, the first layout key is a hidden text, so the apply stops there.
            Assert.Equal(new[] { "hidden:1022357824", "hidden:59781042" }, seen);

            // A plain file fails to decrypt: its message, and the apply stops; no file: its message.
            Title("obvinix");
            FormDriver.Set(form, "LoadedFilePath", SavedFile());
            // The plain JSON saved under the other title makes the decrypt step fail, so its
            // message is the only dialog.
            Assert.Equal(new[] { "hidden:2031343805" }, Dialogs.Answer(() => FormDriver.Call(form, "ImportMapFile")));
            FormDriver.Set(form, "LoadedFilePath", null);
            // With LoadedFilePath null, the apply stops at a different message before reading
            // anything.
            Assert.Equal(new[] { "hidden:1206406268" }, Dialogs.Answer(() => FormDriver.Call(form, "ImportMapFile")));
            // AutoUpdate stays on after these early stops.
            Assert.True(profile.AutoUpdate);
        }

        [Fact]
        public void DesPairRoundTripsAndRejectsPlainJson()
        {
            string json = "{\"title\":\"关卡\",\"mapId\":0}";
            string cipher = JJMUtil.DesEncrypt(json);
            Assert.NotEqual(json, cipher);
            // DES works on 8-byte blocks, so the base64-decoded cipher length is a multiple of 8.
            Assert.Equal(0, Convert.FromBase64String(cipher).Length % 8);
            Assert.Equal(json, JJMUtil.DesDecrypt(cipher));
            // Plain JSON is not valid base64 and a bare 8-byte block does not decrypt, so both
            // calls throw.
            Assert.ThrowsAny<Exception>(() => JJMUtil.DesDecrypt(json));
            Assert.ThrowsAny<Exception>(() => JJMUtil.DesDecrypt(Convert.ToBase64String(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 })));
        }
    }
}

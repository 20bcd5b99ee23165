/*
 * Drives LanguageDealerForm through reflection: the tests read its private fields, set them in
 * place of a browse result, call its private parsing and click-handler methods directly, and then
 * check the status box and the files on disk. xUnit builds a new instance for each test, so each
 * test gets a fresh form and a fresh random temp directory, which Dispose removes. Workbooks are
 * made by copying the shipped Demo.xls and writing a table into its 语言包 sheet with XlsHelper, and
 * they are read back the same way. Before a handler that opens a modal box, AnswerNextBox is armed
 * so a UI-thread timer can fill in and accept the box while the handler waits in it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace App语言包处理工具.Tests
{
    /// <summary>
    /// 通过LanguageDealerForm自己的方法和按钮事件测试各项功能；浏览按钮的文件对话框由测试像用户一样回答，或由测试设置的私有成员代替
    /// </summary>
    public class LanguageDealerFormTests : IDisposable
    {
        /// <summary>
        /// Demo.xls must sit beside the test assembly; WriteSheet copies it, so every workbook
        /// keeps its layout.
        /// </summary>
        private static readonly string Demo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Demo.xls");
        private readonly LanguageDealerForm form = new LanguageDealerForm();
        /// <summary>
        /// The directory is created in the field initializer, so it exists and is empty before any
        /// test code runs.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public void Dispose()
        {
            // The recursive delete also removes the packs the form generated beside the workbooks.
            Directory.Delete(this.dir, true);
        }

        private FieldInfo Field(string name)
        {
            // The lookup covers only private instance fields; a wrong name yields null, and the
            // caller then fails with a NullReferenceException.
            return typeof(LanguageDealerForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        private T Get<T>(string name)
        {
            return (T)this.Field(name).GetValue(this.form);
        }

        private object Call(string name, params object[] args)
        {
            // Methods are found by name alone and the result comes back boxed, so the int counts
            // compare equal to the expected literals; anything the method throws arrives wrapped
            // in TargetInvocationException.
            return typeof(LanguageDealerForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this.form, args);
        }

        private void Click(string handler)
        {
            // The form is passed as the sender, so the handler runs as on a click but without
            // event dispatch.
            this.Call(handler, this.form, EventArgs.Empty);
        }

        private string Status
        {
            get { return this.Get<TextBox>("textBoxStatus").Text; }
        }

        private string WriteText(string name, string text)
        {
            string path = Path.Combine(this.dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// 第一行是列名，null是空单元格
        /// </summary>
        private string WriteSheet(string name, params string[][] rows)
        {
            DataTable table = new DataTable();
            foreach (string column in rows[0])
            {
                table.Columns.Add(column, typeof(string));
            }
            foreach (string[] row in rows.Skip(1))
            {
                // A null cell becomes DBNull.Value, which leaves the cell empty; the cast gives
                // the ?? expression the type object so both branches fit.
                table.Rows.Add(row.Select(cell => cell ?? (object)DBNull.Value).ToArray());
            }
            string path = Path.Combine(this.dir, name);
            // File.Copy throws if the target exists, so each name can be used only once per test.
            File.Copy(Demo, path);
            using (XlsHelper helper = new XlsHelper(path))
            {
                helper.DataTableToExcel(table, "语言包", true);
            }
            return path;
        }

        /// <summary>
        /// 像用户一样回答下一个弹出的对话框：文件对话框里输入文件名，然后点确定或打开
        /// </summary>
        private void AnswerNextBox(string fileName)
        {
            // A Windows Forms timer ticks on the UI thread, and a modal box runs its own message
            // loop, so ticks still fire while the clicked handler is blocked inside it.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // Any open form other than the tested one counts as the box; stopping the timer
                // first means it is answered only once.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open != this.form);
                if (box != null)
                {
                    timer.Stop();
                    // Null leaves the box's own file name and only accepts it.
                    if (fileName != null)
                    {
                        Control[] controls = box.Controls.Cast<Control>().ToArray();
                        // Length is read again on every pass while each pass appends the children
                        // of controls[i], so the walk reaches every nested control; for example,
                        // two top controls with one child each grow the array to 4, and all 4 are
                        // visited.
                        for (int i = 0; i < controls.Length; i++)
                        {
                            controls = controls.Concat(controls[i].Controls.Cast<Control>()).ToArray();
                        }
                        // The file-name field is taken to be the first editable combo box; First
                        // throws if there is none.
                        controls.OfType<ComboBox>().First(combo => combo.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                    }
                    // The box's default button is clicked, as if the user pressed it.
                    box.AcceptButton.PerformClick();
                }
            };
            timer.Start();
        }

        private static DataTable ReadSheet(string path)
        {
            using (XlsHelper helper = new XlsHelper(path))
            {
                return helper.ExcelToDataTable("语言包", true);
            }
        }

        [Fact]
        public void ProgramStartsAndKeepsItsWindowOpen()
        {
            // The test process's own executable is started with the form's assembly path as its
            // argument.
            string runtime = Process.GetCurrentProcess().MainModule.FileName;
            ProcessStartInfo info = new ProcessStartInfo(runtime, "\"" + typeof(LanguageDealerForm).Assembly.Location + "\"");
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                // The test passes only if the program is still running after 5 seconds; a crash or
                // an early exit sets exited to true.
                bool exited = process.WaitForExit(5000);
                if (!exited)
                {
                    process.Kill();
                }
                Assert.False(exited);
            }
        }

        [Fact]
        public void AndroidPackGivesItsStringsAndZeroForARepeatedNameOrNoResourcesRoot()
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<resources>\n    <!-- 注释 -->\n"
                + "    <string name=\"a\">甲</string>\n    <string name=\"b\">乙</string>\n    <string name=\"c\">丙</string>\n</resources>";
            // The comment node is not counted, so three string entries give 3.
            Assert.Equal(3, this.Call("DealWithAndroidLangSrcFile", this.WriteText("strings.xml", xml)));
            Assert.Equal(new Dictionary<string, string> { { "a", "甲" }, { "b", "乙" }, { "c", "丙" } }, this.Get<Dictionary<string, string>>("srcLangDic"));

            // Renaming c to a makes a duplicate name, and renaming both resources tags removes the
            // root; each case gives 0.
            Assert.Equal(0, this.Call("DealWithAndroidLangSrcFile", this.WriteText("repeat.xml", xml.Replace("name=\"c\"", "name=\"a\""))));
            Assert.Equal(0, this.Call("DealWithAndroidLangSrcFile", this.WriteText("noroot.xml", xml.Replace("resources", "res"))));
        }

        [Fact]
        public void IOSPackSkipsCommentsAndBlankLinesAndKeepsTheLaterValueOfARepeatedKey()
        {
            // The text covers a block comment, a blank line and a line with no spaces around the
            // equals sign.
            string text = "/* \n  Localizable.strings\n*/\n\n\"a\" = \"甲\";\n\"b\"=\"乙\";\n\"c\" = \"丙\";\n";
            Assert.Equal(3, this.Call("DealWithIOSLangSrcFile", this.WriteText("Localizable.txt", text)));
            Assert.Equal(new Dictionary<string, string> { { "a", "甲" }, { "b", "乙" }, { "c", "丙" } }, this.Get<Dictionary<string, string>>("srcLangDic"));

            // The repeated key a leaves the count at 3, and its value is replaced by the later
            // one.
            Assert.Equal(3, this.Call("DealWithIOSLangSrcFile", this.WriteText("repeat.txt", text + "\"a\" = \"后\";\n")));
            Assert.Equal("后", this.Get<Dictionary<string, string>>("srcLangDic")["a"]);
        }

        [Fact]
        public void ShippedDemoWorkbookHasTheKeyColumnsAndNoRows()
        {
            using (XlsHelper helper = new XlsHelper(Demo))
            {
                DataTable table = helper.ExcelToDataTable("语言包", true);
                Assert.Equal(new[] { "统一字段", "安卓字段", "ios字段" }, table.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
                Assert.Empty(table.Rows);
                // A sheet name that is not in the workbook gives null rather than an exception.
                Assert.Null(helper.ExcelToDataTable("Sheet1", true));
            }
        }

        [Fact]
        public void SaveWritesThePackUnderTheNamedColumnMatchingEachKeyColumn()
        {
            // Each row fills exactly one key column; the pack keys i, a and c match one row each
            // through different columns, and n matches none.
            string xls = this.WriteSheet("dest.xls", new[] { "统一字段", "安卓字段", "ios字段" },
                new[] { null, null, "i" }, new[] { null, "a", null }, new[] { "c", null, null });
            // 选择语言包 → 浏览 of an iOS pack, then 保存Excel到 → 浏览 of the workbook
            string pack = this.WriteText("Localizable.txt", "\"i\" = \"I\";\n\"a\" = \"A\";\n\"c\" = \"C\";\n\"n\" = \"N\";\n");
            Assert.Equal(4, this.Call("DealWithIOSLangSrcFile", pack));
            FieldInfo another = this.Field("srcLangAnotherPlatform");
            // The field's enum type is not named here, so the value is parsed from its name
            // against the field's own type.
            another.SetValue(this.form, Enum.Parse(another.FieldType, "Android"));
            this.Get<TextBox>("textBoxSrcLangFilePath").Text = pack;
            this.Field("destExcelDt").SetValue(this.form, ReadSheet(xls));
            this.Get<TextBox>("textBoxDestExcelFilePath").Text = xls;

            // The snapshot proves that a rejected save leaves the file unchanged byte for byte.
            byte[] before = File.ReadAllBytes(xls);
            this.Get<TextBox>("textBoxLangName").Text = "";
            this.Click("buttonSaveDestExcelFile_Click");
            Assert.Equal("！！！请输入语言包的语言名称", this.Status);
            Assert.Equal(before, File.ReadAllBytes(xls));

            this.Get<TextBox>("textBoxLangName").Text = "中文";
            // The save opens a box, which is accepted as it stands.
            this.AnswerNextBox(null);
            this.Click("buttonSaveDestExcelFile_Click");
            Assert.Equal("Excel文件写入 成功", this.Status);

            DataTable saved = ReadSheet(xls);
            Assert.Equal("中文", saved.Columns[3].ColumnName);
            // Matched rows get their value in the new fourth column, so the row keyed by iOS i
            // becomes "||i|I"; the unmatched n is appended as a new row with its key in the ios
            // column, because the pack was read as iOS.
            Assert.Equal(new[] { "||i|I", "a|||A", "c|||C", "||n|N" }, saved.Rows.Cast<DataRow>().Select(row => string.Join("|", row.ItemArray)));

            // 浏览 of a pack or a workbook that can't be read clears the earlier path, so no later save writes into it
            this.Get<TextBox>("textBoxSrcLangFilePath").Text = pack;
            this.Get<TextBox>("textBoxDestExcelFilePath").Text = xls;
            // The duplicate name makes the Android parse return 0, which the browse handler
            // reports as a read error before clearing the path.
            this.AnswerNextBox(this.WriteText("repeat.xml", "<resources><string name=\"i\">1</string><string name=\"i\">2</string></resources>"));
            this.Click("buttonGetSrcLangFilePath_Click");
            Assert.Equal("！！！ 原始语言包读取异常", this.Status);
            Assert.Equal("", this.Get<TextBox>("textBoxSrcLangFilePath").Text);
            this.AnswerNextBox(this.WriteText("bad.xls", "不是表格"));
            this.Click("buttonGetDestExcelPath_Click");
            Assert.Equal("！！！打开目标excel文件失败3", this.Status);
            Assert.Equal("", this.Get<TextBox>("textBoxDestExcelFilePath").Text);
        }

        [Fact]
        public void GenerateWritesBothPacksOfTheChosenColumnBesideTheWorkbook()
        {
            // c is keyed by the shared column, a by Android and i by iOS; i's value holds quotes
            // and a semicolon, and blank has an empty value.
            string xls = this.WriteSheet("语言.xls", new[] { "统一字段", "安卓字段", "ios字段", "中文" },
                new[] { "c", null, null, "C" }, new[] { null, "a", null, "A & <B>" }, new[] { null, null, "i", "Say \"hi\"; now" }, new[] { null, null, "blank", null });
            ComboBox columns = this.Get<ComboBox>("comboBoxDestLangColumnName");
            // 语言包Excel → 浏览 of the workbook
            this.Field("srcExcelDt").SetValue(this.form, ReadSheet(xls));
            this.Get<TextBox>("textBoxSrcExelFilePath").Text = xls;
            // The item is added by hand in place of a browse that would fill the list, and with
            // nothing selected the handler refuses to generate.
            columns.Items.Add("中文");
            this.Click("buttonGetDestLangFiles_Click");
            Assert.Equal("！！！请选择要生成语言包的列名", this.Status);

            columns.SelectedIndex = 0;
            this.Click("buttonGetDestLangFiles_Click");
            Assert.Equal("生成语言包成功", this.Status);
            string txt = Path.Combine(this.dir, "中文.txt");
            // While the checkbox is unchecked, a key with an empty value is left out.
            Assert.DoesNotContain("blank", File.ReadAllText(txt));
            Assert.Equal(2, this.Call("DealWithIOSLangSrcFile", txt));
            // The iOS pack holds c and i but not the Android-only a; the quotes come back with
            // their backslash escapes still in place.
            Assert.Equal(new Dictionary<string, string> { { "c", "C" }, { "i", "Say \\\"hi\\\"; now" } }, this.Get<Dictionary<string, string>>("srcLangDic"));
            Assert.Equal(2, this.Call("DealWithAndroidLangSrcFile", Path.Combine(this.dir, "中文.xml")));
            // The Android pack holds c and a, and the ampersand and angle brackets survive the
            // round trip through XML.
            Assert.Equal(new Dictionary<string, string> { { "c", "C" }, { "a", "A & <B>" } }, this.Get<Dictionary<string, string>>("srcLangDic"));

            this.Get<TextBox>("textBoxSrcExelFilePath").Text = xls;
            columns.Items.Add("中文");
            columns.SelectedIndex = 0;
            // With the checkbox checked, the empty value for blank is written as an empty string
            // entry.
            this.Get<CheckBox>("checkBoxIsWriteWhileBlank").Checked = true;
            this.Click("buttonGetDestLangFiles_Click");
            Assert.Contains("\"blank\"=\"\";", File.ReadAllText(txt));
        }
    }
}

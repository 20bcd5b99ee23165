/*
 * Moves UI strings between app string files and an .xls workbook, in two directions. For import, a
 * source Android .xml or iOS .txt file is parsed into srcLangDic, which also fixes which sheet
 * column holds that platform's keys. A target workbook is then loaded into destExcelDt, and saving
 * merges the parsed values into one language column and writes the whole table back. For export, a
 * workbook is loaded into srcExcelDt, one language column is picked, and a .txt and an .xml file
 * are written next to it. The save and generate handlers check their path boxes, and those boxes
 * are only filled after a load succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace App语言包处理工具
{
    public partial class LanguageDealerForm : Form
    {
        //解析出来的原始语言包字典
        private Dictionary<string, string> srcLangDic = new Dictionary<string,string>();
        //逻辑存储的目标语言包excel
        private DataTable destExcelDt = new DataTable();
        //原始语言包的平台，
        private Platform srcLangPlatform = Platform.iOS;
        //安卓或者ios，还有一种情况是原始语言包 key与目标excel的key不同 所以需要第二关键字
        private Platform srcLangAnotherPlatform = Platform.iOS;

        //源语言包excel
        private DataTable srcExcelDt = new DataTable();
        //新生成的ios语言包字典
        private List<LangItem> iosList = new List<LangItem>();
        /// <summary>
        /// Filled together with iosList by buttonGetDestLangFiles_Click, which clears both at the
        /// start of each run. They keep sheet row order and allow repeated keys.
        /// </summary>
        private List<LangItem> androidList = new List<LangItem>();

        public LanguageDealerForm()
        {
            this.InitializeComponent();            
        }


         /// <summary>
         /// The exact extension decides the parser, and the comparison is case-sensitive, so a name
         /// ending in ".XML" reaches the extension error branch. Each parser clears srcLangDic
         /// first, so even a failed load discards the previous source.
         /// </summary>
         private void buttonGetSrcLangFilePath_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.Title = "请选择原始语言包文件";
            fileDialog.Filter = "安卓文件(*.xml)|*.xml|iOS文件(*.txt)|*.txt";
            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            else
            {
                bool isSuccessed = false;
                int lineCount = 0;
                //原始语言包文件是android
                if(Path.GetExtension(fileDialog.FileName)==".xml")
                {
                    lineCount = this.DealWithAndroidLangSrcFile(fileDialog.FileName);
                    // A file with no usable entries counts as a failure, so the path box is
                    // cleared and saving refuses to run.
                    isSuccessed = lineCount != 0;
                    // Android keys live in column 1, and the other platform's column (2) serves as
                    // the fallback key when saving.
                    this.srcLangPlatform = Platform.Android;
                    this.srcLangAnotherPlatform = Platform.iOS;
                }
                else if (Path.GetExtension(fileDialog.FileName) == ".txt")
                {
                    lineCount = this.DealWithIOSLangSrcFile(fileDialog.FileName);
                    isSuccessed = lineCount != 0;
                    this.srcLangPlatform = Platform.iOS; 
                    this.srcLangAnotherPlatform = Platform.Android;
                }
                else
                {
                    this.textBoxStatus.Text = "！！！ 文件扩展名异常";
                    return;
                }

                if (isSuccessed)
                {
                    // buttonSaveDestExcelFile_Click checks this box, so it is only filled when at
                    // least one entry was read.
                    this.textBoxSrcLangFilePath.Text = fileDialog.FileName;
                    this.textBoxStatus.Text = "原始语言包读取完成,已读取【"+lineCount+"】行";
                }
                else
                {
                    this.textBoxSrcLangFilePath.Text = "";
                    this.textBoxStatus.Text = "！！！ 原始语言包读取异常";
                }
                

            }
        }

        /// <summary>
        /// 转换安卓语言包
        /// </summary>
        private int DealWithAndroidLangSrcFile(string filePath)
        {
            // Reads every child of the "resources" root and uses its name attribute as the key and
            // its InnerText as the value, so <string name="ok">OK</string> gives "ok" → "OK". A
            // missing root, unreadable XML or a repeated name (Add throws) sends control to the
            // outer catch, which returns 0.
            this.srcLangDic.Clear();
            try
            {
                XmlDocument Doc = new XmlDocument();
                // With no resolver, the loader does not fetch external DTDs or entities that the
                // file refers to.
                Doc.XmlResolver = null;
                Doc.Load(filePath);
                
                XmlNode xn = Doc.SelectSingleNode("resources");
                XmlNodeList xnl = xn.ChildNodes;

                foreach (XmlNode node in xnl)
                {
                    XmlElement xe = null;
                    try
                    {
                        // Comments and whitespace nodes are not XmlElement, so the cast throws and
                        // the node is skipped.
                        xe = (XmlElement)node;
                    }
                    catch
                    {
                        continue;
                    }
                    // GetAttribute returns "" when the attribute is absent, so unnamed elements
                    // fail the check below.
                    string key = xe.GetAttribute("name");
                    string value = xe.InnerText;
                    if (key != null && key!="" && value!=null&&value!="")
                    {
                        this.srcLangDic.Add(key, value);
                    }
                }
                return this.srcLangDic.Count;
            }
            catch (System.Exception)
            {
               return 0;
            }
        }

        /// <summary>
        /// 转换ios语音包
        /// </summary>
        private int DealWithIOSLangSrcFile(string filePath)
        {
            // Parses lines of the form "key" = "value"; one by one. For example, "title" =
            // "Hello"; gives "title" → "Hello". Escape sequences are kept as written, so a value
            // containing \" keeps the backslash. Lines that yield no key or no value, such as
            // comments and blank lines, are ignored. A repeated key overwrites the earlier one
            // through the indexer. Any read error falls through to return 0, and finally closes
            // the reader on every path.
            this.srcLangDic.Clear();
            StreamReader strStreamReader = null;
            string lineString;
            try
            {
                strStreamReader = new StreamReader(filePath);
                while ((lineString = strStreamReader.ReadLine()) != null)
                {
                    // The key is the text after a quote up to the nearest quote that is followed
                    // by optional spaces and '='. The loop below keeps the last match on the line.
                    Regex r = new Regex(@"(?<=\"").*?(?=("" *=))");
                    MatchCollection mcKey = r.Matches(lineString);
                    string key = "";
                    foreach (Match item in mcKey)
                    {
                        if (item.Success)
                        {
                            key = item.Groups[0].Value;
                        }
                    }
                    // The value runs from '=' plus optional spaces and a quote, up to the nearest
                    // quote followed by optional spaces and ';' that no backslash escapes.
                    r = new Regex(@"(?<=(= *""))(?:\\.|[^\\])*?(?=("" *;))");
                    MatchCollection mcValue = r.Matches(lineString);
                    string value = "";
                    foreach (Match item in mcValue)
                    {
                        if (item.Success)
                        {
                            value = item.Groups[0].Value;
                        }
                    }
                    if (key != "" && value != "")
                    {
                        this.srcLangDic[key] = value;
                    }
                }
                return  this.srcLangDic.Count;
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (strStreamReader != null)
                {
                    strStreamReader.Close();
                }
            }
            return 0;
        }

      

        /// <summary>
        /// Clears destExcelDt and the path box before reading. On any failure the box stays empty,
        /// and saving refuses to run.
        /// </summary>
        private void buttonGetDestExcelPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.Title = "请选择要保存的文件，如新建文件请复制Demo空表格再选择";
            fileDialog.Filter = "Excel2003文件(*.xls)|*.xls";
            if (fileDialog.ShowDialog()!=DialogResult.OK)
            {
                return;
            }
            else
            {
                try
                {
                    destExcelDt = new DataTable();
                    this.textBoxDestExcelFilePath.Text = "";
                    using (XlsHelper helper = new XlsHelper(fileDialog.FileName))
                    {
                        if (helper == null)
                        {
                            this.textBoxStatus.Text = "！！！打开目标excel文件失败1";
                            return;
                        }
                        // Reads the sheet named "语言包". The checks below need its first three
                        // column names to be 统一字段, 安卓字段 and ios字段, and ToLower lets "IOS字段" pass
                        // as well.
                        destExcelDt = helper.ExcelToDataTable("语言包", true);
                        if (destExcelDt == null )
                        {
                            this.textBoxStatus.Text = "！！！目标excel文件格式错误，找不到指定的表";
                            return;
                        }
                        int maxColumnCount = destExcelDt.Columns.Count;
                        if (maxColumnCount < 3 || destExcelDt.Columns[0].ColumnName.ToLower() != "统一字段" || destExcelDt.Columns[1].ColumnName.ToLower() != "安卓字段"
                            || destExcelDt.Columns[2].ColumnName.ToLower() != "ios字段")
                        {
                            this.textBoxStatus.Text = "！！！目标excel文件格式错误，找不到指定的列";
                            return;
                        }
                    }

                    this.textBoxDestExcelFilePath.Text = fileDialog.FileName;                    
                    this.textBoxStatus.Text = "打开目标excel文件成功 打开【"+destExcelDt.Rows.Count+"】行";

                    
                }
                catch (System.Exception )
                {
                    this.textBoxStatus.Text = "！！！打开目标excel文件失败3";
                }
               
            }
        }

        /// <summary>
        /// 保存excel
        /// </summary>
        private void buttonSaveDestExcelFile_Click(object sender, EventArgs e)
        {
            // The three checks ensure that a source file and a target workbook were both loaded
            // successfully and that a column name was typed.
            if (this.textBoxSrcLangFilePath.Text == "")
            {
                this.textBoxStatus.Text = "！！！请选择语言包文件";
                return;
            }
            if (this.textBoxDestExcelFilePath.Text == "")
            {
                this.textBoxStatus.Text = "！！！请选择要保存的excel文件";
                return;
            }
            if (this.textBoxLangName.Text == "")
            {
                this.textBoxStatus.Text = "！！！请输入语言包的语言名称";
                return;
            }


            DialogResult result = MessageBox.Show("字段和列名相同的语言值会被后写入的替换\r\n请确保新的语言文件后写入到excel文件中\r\n或者未不同平台使用不同的列名", "请注意:", MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel)
            {
                return;
            }
            
            // Finds the column whose name equals the typed language name; if several match, the
            // last one wins. If there is no match, a new string column is appended. For example,
            // with columns 统一字段, 安卓字段, ios字段 and 英文, typing 英文 gives index 3, while typing 中文 adds
            // a column at index 4.
            int langColumnIndex = 0;
            int maxColCount = this.destExcelDt.Columns.Count;
            for (int m = 0; m < maxColCount; m++)
            {
                if (this.destExcelDt.Columns[m].ColumnName == this.textBoxLangName.Text)
                {
                    langColumnIndex = m;
                }
            }
            //没有对应的语言列，则新增一列
            if (langColumnIndex == 0)
            {
                DataColumn dc = new DataColumn(this.textBoxLangName.Text, typeof(string));
                this.destExcelDt.Columns.Add(dc);
                langColumnIndex = maxColCount; 
            }                

            // Each row is tried against three keys in turn: its own-platform key column, the other
            // platform's key column, then column 0. An empty or null cell makes the string cast
            // throw, and the key stays "", which never matches. A key is removed once it is used,
            // so it fills only the first row that matches it.
            for (int m = 0; m < this.destExcelDt.Rows.Count; m++)
            {
                string destSrcPlatform = "";
                try
                {
                    destSrcPlatform = (string)this.destExcelDt.Rows[m][(int)this.srcLangPlatform];
                }
                catch
                {
                }
                //另一种源平台的名称
                string destSrcAnotherPlatform = "";
                try
                {
                    destSrcAnotherPlatform = (string)this.destExcelDt.Rows[m][(int)this.srcLangAnotherPlatform];
                }
                catch
                {
                }
                string destSrcCommon = "";
                try
                {
                    destSrcCommon = (string)this.destExcelDt.Rows[m][0];
                }
                catch
                {
                }
                //与目标列相匹配的key,统一字段，安卓，同统一后面与原语言包安卓对应，删除后仍溢存精stringdic里面
                
                if (this.srcLangDic.ContainsKey(destSrcPlatform))
                {
                    this.destExcelDt.Rows[m][langColumnIndex] = this.srcLangDic[destSrcPlatform];                    
                    this.srcLangDic.Remove(destSrcPlatform);
                }
                else if (this.srcLangDic.ContainsKey(destSrcAnotherPlatform))
                {
                    //源语言平台未ios时，excel中有蓝艇有ios名称，所以替换
                    this.destExcelDt.Rows[m][(int)this.srcLangAnotherPlatform] = "";
                    this.destExcelDt.Rows[m][0] = destSrcAnotherPlatform;//统一名称就是ios名称，安卓必须要选择项目
                    this.destExcelDt.Rows[m][langColumnIndex] = this.srcLangDic[destSrcAnotherPlatform];
                    this.srcLangDic.Remove(destSrcAnotherPlatform);
                }else if (this.srcLangDic.ContainsKey(destSrcCommon))
                {
                     this.destExcelDt.Rows[m][langColumnIndex] = this.srcLangDic[destSrcCommon];
                     this.srcLangDic.Remove(destSrcCommon);
                }
            }

            //处理多得没有的
            foreach (KeyValuePair<string, string> pair in this.srcLangDic)
            {
                DataRow dr = this.destExcelDt.NewRow();
                dr[(int)this.srcLangPlatform] = pair.Key;
                dr[langColumnIndex] = pair.Value;
                this.destExcelDt.Rows.Add(dr);
            }

            using (XlsHelper helper = new XlsHelper(this.textBoxDestExcelFilePath.Text))
            {
                // Writes the whole table back to the same file under the sheet name "语言包"; a
                // result of zero or less counts as failure.
                int res = helper.DataTableToExcel(this.destExcelDt, "语言包", true);
                if (res <= 0)
                {
                    this.textBoxStatus.Text = "！！！Excel文件写入 失败";
                    return;
                }
            }


            // Clearing both paths forces a fresh load before the next save, because srcLangDic has
            // lost its matched keys and destExcelDt now holds the merged data.
            this.textBoxSrcLangFilePath.Text = "";
            this.textBoxDestExcelFilePath.Text = "";

            this.textBoxStatus.Text = "Excel文件写入 成功";


        }

        #region 从excel获取语言包文件
        /// <summary>
        /// Uses the same sheet and header checks as the target workbook loader. In addition, it
        /// lists every column from index 3 onward in the combo box, in order, so combo entry i
        /// stands for column 3 + i.
        /// </summary>
        private void buttonGetSrcExcelFilePath_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.Title = "请选择要保存的文件，如新建文件请复制Demo空表格再选择";
            fileDialog.Filter = "Excel2003文件(*.xls)|*.xls";
            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            else
            {
                try
                {
                    srcExcelDt = new DataTable();
                    comboBoxDestLangColumnName.Items.Clear();
                    using (XlsHelper helper = new XlsHelper(fileDialog.FileName))
                    {
                        if (helper == null)
                        {
                            this.textBoxStatus.Text = "！！！打开目标excel文件失败1";
                            return;
                        }
                        srcExcelDt = helper.ExcelToDataTable("语言包", true);
                        if (srcExcelDt == null)
                        {
                            this.textBoxStatus.Text = "！！！目标excel文件格式错误，找不到指定的表";
                            return;
                        }
                        int maxColumnCount = srcExcelDt.Columns.Count;
                        if (maxColumnCount < 3 || srcExcelDt.Columns[0].ColumnName.ToLower() != "统一字段" || srcExcelDt.Columns[1].ColumnName.ToLower() != "安卓字段"
                            || srcExcelDt.Columns[2].ColumnName.ToLower() != "ios字段")
                        {
                            this.textBoxStatus.Text = "！！！目标excel文件格式错误，找不到指定的列";
                            return;
                        }
                        for (int i = 3; i < srcExcelDt.Columns.Count; i++)
                        {
                            comboBoxDestLangColumnName.Items.Add(srcExcelDt.Columns[i].ColumnName);
                        }
                    }

                    this.textBoxSrcExelFilePath.Text = fileDialog.FileName;
                    this.textBoxStatus.Text = "打开目标excel文件成功 打开【" + srcExcelDt.Rows.Count + "】行";

                    
                }
                catch (System.Exception)
                {
                    this.textBoxStatus.Text = "！！！打开目标excel文件失败3";
                }

            }
        }


        /// <summary>
        /// One output line for a generated file: the key as written in the sheet and the text from
        /// the chosen column.
        /// </summary>
        public class LangItem
        {
            //语言包key
            public string key { get; set; }
            //语言包value
            public string value { get; set; }

            public LangItem(string key, string value)
            {
                this.key = key;
                this.value = value;
            }
        }
        /// <summary>
        /// These values double as sheet column indices and match the 安卓字段 and ios字段 header
        /// positions checked on load, so changing them would misdirect every key lookup.
        /// </summary>
        private enum Platform
        {
            Android = 1,
            iOS = 2
        }
        /// <summary>
        /// 生成
        /// </summary>
        private void buttonGetDestLangFiles_Click(object sender, EventArgs e)
        {
            if (this.textBoxSrcExelFilePath.Text == "")
            {
                this.textBoxStatus.Text = "！！！请选择excel语言包文件";
                return;
            }

            this.iosList.Clear();
            this.androidList.Clear();
            // SelectedIndex is -1 when nothing is chosen, which gives 2 and is refused below; the
            // first entry gives column 3.
            int langColumnIndex = 3 + comboBoxDestLangColumnName.SelectedIndex;
            if (langColumnIndex < 3)
            {
                this.textBoxStatus.Text = "！！！请选择要生成语言包的列名";
                return;
            }
            for(int m=0;m<this.srcExcelDt.Rows.Count;m++)
            {
                string iosKey = "";
                try
                {
                    iosKey = (string)this.srcExcelDt.Rows[m][(int)Platform.iOS];
                }
                catch
                {
                }
                string androidKey = "";
                try
                {
                    androidKey = (string)this.srcExcelDt.Rows[m][(int)Platform.Android];
                }
                catch
                {
                }
                string commonKey = "";
                try
                {
                    commonKey = (string)this.srcExcelDt.Rows[m][0];
                }
                catch
                {
                }
                string value = "";
                try
                {
                    value = (string)this.srcExcelDt.Rows[m][langColumnIndex];
                }
                catch
                {
                }
                // Rows with no text are skipped unless the check box is ticked, in which case they
                // are written with an empty value.
                if (this.checkBoxIsWriteWhileBlank.Checked == false&&value == "")
                {
                    continue;
                }

                // A 统一字段 key goes to both lists, and a platform key only to its own list. A row
                // with both a 统一字段 key and an ios字段 key therefore gives the iOS file two lines
                // with the same text.
                if (commonKey != "")
                {
                    this.iosList.Add(new LangItem(commonKey, value));
                    this.androidList.Add(new LangItem(commonKey, value));
                }
                if (iosKey != "")
                {
                    this.iosList.Add(new LangItem(iosKey, value));
                }
                if (androidKey != "")
                {
                    this.androidList.Add(new LangItem(androidKey, value));
                }
            
            }

            //生成两个文件     
            string path = Path.GetDirectoryName(this.textBoxSrcExelFilePath.Text);
            string iosFile = path+"\\"+this.comboBoxDestLangColumnName.SelectedItem.ToString()+".txt";
            string androidFile = path + "\\" + this.comboBoxDestLangColumnName.SelectedItem.ToString() + ".xml";

            WriteIOS(iosFile, this.iosList);
            WriteAndroid(androidFile, this.androidList);            
            this.textBoxStatus.Text = "生成语言包成功";
            // Clearing the path and the combo box means the workbook has to be loaded again before
            // the next export.
            this.textBoxSrcExelFilePath.Text = "";
            this.comboBoxDestLangColumnName.Items.Clear();
        }

        /// <summary>
        /// 写入到文件
        /// </summary>
        private void WriteIOS(string path, List<LangItem> list)
        {
            // Writes a comment header followed by one line per item, replacing any existing file.
            // StreamWriter's default encoding is UTF-8.
            StringBuilder sb = new StringBuilder();
            sb.Append("/* \r\n  Localizable.strings\r\n*/\r\n\r\n");
            foreach (LangItem item in list)
            {
                // Each line has the shape "key"="value"; which DealWithIOSLangSrcFile reads back.
                // Keys go in as stored in the sheet; a quote in a value gets a backslash unless it has one.
                sb.Append("\""+item.key+"\"=\""+Regex.Replace(item.value, @"(?<!\\)""", @"\""")+"\";\r\n");
            }

            StreamWriter _StreamWriter = new StreamWriter(path, false);
            _StreamWriter.Write(sb.ToString());
            _StreamWriter.Close();
            _StreamWriter.Dispose();
        }

        private void WriteAndroid(string path, List<LangItem> list)
        {
            // Writes a resources root with one string element per item, in list order, replacing
            // any existing file.
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<resources>\r\n\r\n");
            foreach (LangItem item in list)
            {
                // & and < in the text are escaped; DealWithAndroidLangSrcFile reads it back
                // through InnerText.
                sb.Append("    <string name=\"" + item.key + "\">" + item.value.Replace("&", "&amp;").Replace("<", "&lt;") + "</string>\r\n");
            }
            sb.Append("\r\n</resources>");

            StreamWriter _StreamWriter = new StreamWriter(path, false);
            _StreamWriter.Write(sb.ToString());
            _StreamWriter.Close();
            _StreamWriter.Dispose();
        }
        #endregion  

        /// <summary>
        /// The designer wires this handler to Load; it does nothing.
        /// </summary>
        private void LanguageDealerForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ends the message loop and then the whole process with exit code 0 as soon as the form
        /// closes, so no other thread can keep it alive.
        /// </summary>
        private void LanguageDealerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            System.Windows.Forms.Application.ExitThread();
            System.Environment.Exit(0);
        }
    
        
       
    }
    
   
}

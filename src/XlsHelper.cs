/*
 * Reads and writes legacy .xls workbooks through NPOI, turning one named sheet into a DataTable of
 * string columns and back. Each public read or write first reloads the whole file into the shared
 * workbook field, so the file must already exist, even for writing. Writing replaces only the
 * named sheet, keeps its position and rewrites the whole file. Dispose closes whichever workbook
 * was loaded last.
 */
using System;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace App语言包处理工具
{
    /// <summary>
    /// Excel2003(.xls)文件的读写
    /// </summary>
    public class XlsHelper : IDisposable
    {
        private string fileName = null;
        /// <summary>
        /// Replaced on every ReadWorkbook call, so it holds only the most recently loaded copy.
        /// </summary>
        private IWorkbook workbook = null;

        public XlsHelper(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>
        /// 读取指定的表，找不到表时返回null；单元格都读成字符串，空单元格为DBNull
        /// </summary>
        public DataTable ExcelToDataTable(string sheetName, bool isFirstRowColumn)
        {
            this.ReadWorkbook();
            ISheet sheet = this.workbook.GetSheet(sheetName);
            if (sheet == null)
            {
                return null;
            }

            DataTable data = new DataTable();
            // Only the first physical row sets the column count. LastCellNum is one past the last
            // cell index, so cells 0 to 2 give 3 columns. Later cells beyond that count are
            // dropped.
            IRow firstRow = sheet.GetRow(sheet.FirstRowNum);
            if (firstRow == null)
            {
                return data;
            }
            int cellCount = firstRow.LastCellNum;
            for (int j = 0; j < cellCount; j++)
            {
                ICell cell = firstRow.GetCell(j);
                // In header mode, two header cells with the same text make Columns.Add throw.
                string columnName = isFirstRowColumn && cell != null ? cell.ToString() : "";
                data.Columns.Add(new DataColumn(columnName, typeof(string)));
            }

            int startRow = isFirstRowColumn ? sheet.FirstRowNum + 1 : sheet.FirstRowNum;
            for (int i = startRow; i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);
                // Missing sheet rows are skipped, so DataTable row positions can differ from sheet
                // row numbers.
                if (row == null)
                {
                    continue;
                }
                DataRow dataRow = data.NewRow();
                for (int j = 0; j < cellCount; j++)
                {
                    ICell cell = row.GetCell(j);
                    // Absent or blank cells keep the DBNull default value.
                    if (cell != null && cell.CellType != CellType.Blank)
                    {
                        dataRow[j] = cell.ToString();
                    }
                }
                data.Rows.Add(dataRow);
            }
            return data;
        }

        /// <summary>
        /// 把表写成文件中的指定表，文件中的其他表保留；返回写入的行数，失败返回-1
        /// </summary>
        public int DataTableToExcel(DataTable data, string sheetName, bool isColumnWritten)
        {
            try
            {
                this.ReadWorkbook();
                int sheetIndex = this.workbook.GetSheetIndex(sheetName);
                // CreateSheet appends at the end, so SetSheetOrder moves the recreated sheet back
                // to its old index.
                if (sheetIndex >= 0)
                {
                    this.workbook.RemoveSheetAt(sheetIndex);
                }
                ISheet sheet = this.workbook.CreateSheet(sheetName);
                if (sheetIndex >= 0)
                {
                    this.workbook.SetSheetOrder(sheetName, sheetIndex);
                }

                int count = 0;
                if (isColumnWritten)
                {
                    // count is both the next sheet row index and the returned total, so a header
                    // plus 5 rows returns 6.
                    IRow row = sheet.CreateRow(count++);
                    for (int j = 0; j < data.Columns.Count; j++)
                    {
                        row.CreateCell(j).SetCellValue(data.Columns[j].ColumnName);
                    }
                }
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    IRow row = sheet.CreateRow(count++);
                    for (int j = 0; j < data.Columns.Count; j++)
                    {
                        // DBNull values get no cell at all, which reads back as DBNull.
                        if (data.Rows[i][j] != DBNull.Value)
                        {
                            row.CreateCell(j).SetCellValue(data.Rows[i][j].ToString());
                        }
                    }
                }

                // FileMode.Create truncates the file, which works because the workbook was already
                // read fully into memory.
                using (FileStream fs = new FileStream(this.fileName, FileMode.Create, FileAccess.Write))
                {
                    this.workbook.Write(fs);
                }
                return count;
            }
            catch (Exception)
            {
                // Any exception, including a missing file in ReadWorkbook, is reported as -1
                // instead of being thrown.
                return -1;
            }
        }

        private void ReadWorkbook()
        {
            using (FileStream fs = new FileStream(this.fileName, FileMode.Open, FileAccess.Read))
            {
                this.workbook = new HSSFWorkbook(fs);
            }
        }

        public void Dispose()
        {
            if (this.workbook != null)
            {
                this.workbook.Close();
                this.workbook = null;
            }
        }
    }
}

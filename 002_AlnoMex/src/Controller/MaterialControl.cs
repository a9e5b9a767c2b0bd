/*
 * Exports a material file into a save folder and stores material rows in the SQLite table named by
 * tableName, through the shared App instance. Image materials are copied as they are, PDF
 * materials are handed to ConvertControl.FileToImage, and Office files go to
 * ConvertControl.FileToPdf. On any failure the export methods delete the whole save folder and
 * rethrow. The database methods log errors and swallow them, so callers get no signal of failure.
 * GetAll leaves its result in the public list field instead of returning it.
 */
using Helper;
using AlnoMex.Controls;
using log4net;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;

namespace AlnoMex.Controller
{
    public class MaterialControl
    {
        App app;
        private static ILog log;
        private ConvertControl convertControl;
        private string tableName = "document";
        /// <summary>
        /// Rows from the last GetAll call; this starts null until GetAll runs.
        /// </summary>
        public List<object> list;
        public MaterialControl()
        {
            this.app = App.instance;
            log = log4net.LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
            this.convertControl = Domain.InstanceBase.GetInstance("ConvertControl") as ConvertControl;
        }

        /// <summary>
        /// Copies item["path"] to savePath plus a backslash plus item["name"], overwriting any file
        /// already there, and returns that target path. For savePath C:\out and name a.png the
        /// result is C:\out\a.png. A missing key also ends in the catch.
        /// </summary>
        public string OutPutImageMaterial(Dictionary<string, object> item, string savePath)
        {
            try
            {
                CreateDir(savePath);
                string file = savePath + "\\" + item["name"].ToString();
                File.Copy(item["path"].ToString(), file, true);
                return file;
            }
            catch (Exception e)
            {
                // Removes savePath with everything in it, including files from earlier exports,
                // before the exception is passed on.
                DeleteCourse(savePath);
                throw e;
            }
        }
        
        public void OutPutPDFMaterial(Dictionary<string, object> item,string savePath)
        {
            try
            {
                CreateDir(savePath);
                convertControl.FileToImage(item["path"].ToString(), item["name"].ToString(), item["type"].ToString(), savePath);
            }
            catch (Exception e)
            {
                DeleteCourse(savePath);
                throw e;
            }
            
        }

        private void DeleteCourse(string savePath)
        {
            if (Directory.Exists(savePath))
            {
                Directory.Delete(savePath, true);
            }
        }
        private void CreateDir(string savePath)
        {
            if (!Directory.Exists(savePath))
                Directory.CreateDirectory(savePath);
        }
        public void OutPutOfficeMaterial(System.IO.FileInfo file, string savePath, string type)
        {
            try
            {
                string swfFile = this.convertControl.FileToPdf(file);
                FileInfo fi = new System.IO.FileInfo(swfFile);
                convertControl.DeletePDFDir();
            }
            catch (Exception e)
            {
                DeleteCourse(savePath);
                throw e;
            }
        }

        public void Insert(Dictionary<string, object> entity)
        {
            try
            {
                // When the table does not exist, nothing is saved and nothing is logged.
                if (app.sqlite.TableExists(tableName))
                {
                    app.sqlite.Save(tableName, entity);
                }
            }
            catch (Exception ex)
            {
                log.Error("Insert Material 失败");
            }
        }
        public void Update(Dictionary<string, object> entity)
        {
            try
            {
                // The row is matched by entity["id"] converted to int; a missing or non-numeric id
                // throws and is only logged.
                int res = app.sqlite.Update(tableName, entity, "id=@id",
                    new SQLiteParameter("id", Convert.ToInt32(entity["id"])));
            }
            catch (Exception ex)
            {
                log.Error("Update Material 失败");
            }
        }
        public void GetAll()
        {
            try
            {
               // On failure, list is empty, so callers never work on a missing or stale list.
               list= app.sqlite.ExecuteRow("select * from " + tableName, null, null);
            }
            catch (Exception ex)
            {
                list = new List<object>();
                log.Error("GetAll Material 失败"+ex.Message);
            }
        }
        public void Delete(int id)
        {
            try
            {
                int res = app.sqlite.Delete(tableName, "id=@id", new SQLiteParameter("id", id));
            }
            catch (Exception ex)
            {
                log.Error("Delete ");
            }
        }
    }
}

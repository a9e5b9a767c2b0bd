/*
 * Keeps the current user in App.user in step with a user table in the SQLite store. Login data
 * arrives as an XML fragment and is copied into App.user, while logout clears the token, and both
 * then write the row back by id. GetById loads a row into a fresh User, or inserts that empty user
 * when no row matches and takes the new id from the save. Each database step catches its own
 * exceptions and only logs them.
 */
using AlnoMex.Domain;
using log4net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace AlnoMex.Controls
{
    public class UsersControl
    {
        App app;
        /// <summary>
        /// The logger is static but assigned in each constructor, so all instances share one
        /// logger.
        /// </summary>
        private static ILog log;
        /// <summary>
        /// Table name used by every query in this class.
        /// </summary>
        string tableName="user";

        public UsersControl()
        {
            app = App.instance;
            log = LogManager.GetLogger(GetType());
        }

        internal void LoginSuccess(string[] pParam)
        {
            try
            {
                XmlDocument xml = new XmlDocument();
                // pParam[0] is a run of sibling elements such as <token>t</token><name>n</name>;
                // wrapping it in root makes it one well-formed document.
                xml.LoadXml("<root>" + pParam[0] + "</root>");

                app.user.Token = xml.SelectSingleNode("//token").InnerText;
                app.user.RealName = xml.SelectSingleNode("//realName").InnerText;
                // The remember text must parse as a boolean; any other value throws, and the login
                // is only logged, leaving the fields already set in place.
                app.user.RemrmberPwd = Convert.ToBoolean(xml.SelectSingleNode("//remember").InnerText);

                app.user.Name = xml.SelectSingleNode("//name").InnerText;
                app.user.Password = xml.SelectSingleNode("//pwd").InnerText;
                // LoginStatus is set only after every field has parsed, so a failed parse never
                // reaches this line.
                app.user.LoginStatus = true;

                // Update writes by user.Id, so the row must already exist, for example from
                // GetById.
                Update();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }


        /// <summary>
        /// 注销
        /// </summary>
        public void Logout()
        {
            app.user.Token = "";
            // Only the token and the status are cleared; name, password and the other fields stay
            // on the user and in the row.
            app.user.LoginStatus = false;

            Update();
        }

        /// <summary>
        /// 数据库添加用户
        /// </summary>
        public void Insert()
        {
            try
            {
                User user = app.user;

                // Nothing is saved if the table is missing, and user.Id then keeps its previous
                // value.
                if (app.sqlite.TableExists(tableName))
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("name", user.Name);
                    dic.Add("password", user.Password);
                    dic.Add("realname", user.RealName);
                    dic.Add("token", user.Token);
                    dic.Add("remrmberpwd", user.RemrmberPwd);
                    dic.Add("loginstatus", user.LoginStatus);

                    // Save's return value is taken as the new row id.
                    user.Id = Convert.ToInt32(app.sqlite.Save(tableName, dic));
                }
            }
            catch (Exception)
            {
                log.Error("添加用户失败");
            }
        }

        /// <summary>
        /// 数据库更新用户
        /// </summary>
        public void Update()
        {
            try
            {
                User user = app.user;

                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("name", user.Name);
                dic.Add("password", user.Password);
                dic.Add("realname", user.RealName);
                dic.Add("token", user.Token);
                dic.Add("remrmberpwd", user.RemrmberPwd);
                dic.Add("loginstatus", user.LoginStatus);

                // Matches on id through a parameter; if no row has user.Id, no row is changed.
                int i = app.sqlite.Update(tableName, dic, "id=@id",
                    new System.Data.SQLite.SQLiteParameter("id", user.Id));
            }
            catch (Exception)
            {
                log.Error("Update用户失败");
            }

        }

        /// <summary>
        /// 删除用户
        /// </summary>
        public void Delete(int id)
        {
            try
            {
                int i = app.sqlite.Delete(tableName, "id=@id",
                     new System.Data.SQLite.SQLiteParameter("id", id));
            }
            catch (Exception)
            {
                log.Error("Delete用户失败");
            }
        }


        /// <summary>
        /// 根据用户id获取用户并保存到session
        /// </summary>
        /// <param name="id"></param>
        public void GetById(int id)
        {
            try
            {
                // A fresh User replaces the shared one before the lookup, so after a failure
                // app.user is empty rather than holding the previous user.
                app.user = new User();

                Dictionary<string, object> dic = app.sqlite.QueryOne(tableName, "id", id);
                if (dic != null)
                {
                    // Values are read back through their string forms, so stored booleans must be
                    // text Convert.ToBoolean accepts, such as True or False.
                    app.user.Id = Convert.ToInt16(dic["id"].ToString());
                    app.user.Name = dic["name"].ToString();
                    app.user.Password = dic["password"].ToString();
                    app.user.RealName = dic["realname"].ToString();
                    app.user.Token = dic["token"].ToString();
                    app.user.RemrmberPwd = Convert.ToBoolean(dic["remrmberpwd"].ToString());
                    app.user.LoginStatus = Convert.ToBoolean(dic["loginstatus"].ToString());
                }
                else
                {
                    // No row has this id, so the empty new user is inserted and takes whatever id
                    // the store returns, which can differ from the requested id.
                    Insert();
                }
            }
            catch (Exception)
            {
                log.Error("GetById用户失败");
            }
        }
    }
}

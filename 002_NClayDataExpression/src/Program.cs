/*
 * Runs a console demo of the expression query API on the 产品 table. OnInit sets the connection
 * string and the type registrations. Query, Update, Delete and StatData then build conditions from
 * the shared DB mappers and pass them to List, Edit, Delete and aggregate calls typed by 产品.
 * Delete runs before StatData, so the 中止 rows it removes are gone from the later counts.
 */
using System;
using System.Collections.Generic;
using NClay.Data;
using NClayDataExpression.Mapping;
using NClay.Data.Mappings;

namespace NClayDataExpression
{
    class Program
    {
        static void Main(string[] args)
        {
            OnInit();

            //简单查询
            Query();

            //简单编辑
            Update();

            //简单删除
            Delete();

            //统计
            StatData();

            // Console.Read blocks until input arrives, which keeps the output on screen.
            Console.Read();
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        private static void Query()
        {
            // The & joins the category condition and the price condition into one expression
            // before List<产品>() returns the matching rows as 产品 objects.
            IList<产品> products = (DB.产品.类别ID == 1 & DB.产品.单价 > 10).List<产品>();

            foreach (产品 p in products)
            {
                Console.WriteLine();
                Console.WriteLine(p.产品名称 + "\t\t" + p.单价);
            }

            //结构条件
            products = (DB.产品.中止 == true).List<产品>();

            foreach (产品 p in products)
            {
                Console.WriteLine();
                Console.WriteLine(p.产品名称 + "\t\t" + p.单价);
            }
        }

        /// <summary>
        /// 执行编辑
        /// </summary>
        private static void Update()
        {
            int id = 1;

            产品 p= DaoContext.Load<产品>(id);//加载主键为1的产品

            Console.WriteLine(p.单价);

            //简单编辑
            (DB.产品.产品ID == id).Edit<产品>
            (
                DB.产品.单价.Set(30)
            );

            // Edit gets only a condition and a Set, not p, so p still holds the old price; this
            // second Load reads the stored value, e.g. 30.
            p = DaoContext.Load<产品>(id);//再次加载主键为1的产品

            Console.WriteLine(p.单价);
        }

        /// <summary>
        /// 执行删除
        /// </summary>
        private static void Delete()
        {
            // Counting before and after shows the effect: 8 and then 0 would mean Delete removed
            // eight rows.
            Console.WriteLine((DB.产品.中止 == true).CountOf<产品>());

            (DB.产品.中止 == true).Delete<产品>();

            Console.WriteLine((DB.产品.中止 == true).CountOf<产品>());
        }

        /// <summary>
        /// 执行统计
        /// </summary>
        private static void StatData()
        {
            Console.WriteLine((DB.产品.中止 == true).CountOf<产品>());

            Console.WriteLine((DB.产品.中止 == true).SumOf<产品>(DB.产品.库存量));

            Console.WriteLine((DB.产品.类别ID == 1).MaxOf<产品>(DB.产品.单价));
        }

        /// <summary>
        /// 程序初始化
        /// </summary>
        private static void OnInit()
        {
            //配置数据库字符串
            DaoContext.ConfigConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=FPNWIND.MDB";

            //配置序列化生成器
            DaoContext.AddAssembly(typeof(Program).Assembly);

            // Only these four entity types get an identity sequence here; 客户, whose key is a
            // string, and 雇员 are not registered.
            DaoContext.IDSequence.Add(typeof(类别), new MSSQL_IDENTITY_SEQUENCE());
            DaoContext.IDSequence.Add(typeof(产品), new MSSQL_IDENTITY_SEQUENCE());
            DaoContext.IDSequence.Add(typeof(供应商), new MSSQL_IDENTITY_SEQUENCE());
            DaoContext.IDSequence.Add(typeof(运货商), new MSSQL_IDENTITY_SEQUENCE());
        }
    }
}

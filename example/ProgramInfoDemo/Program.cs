/*
 * Runs a WPF application that opens the detail window for the program file ini named by the first
 * argument, after optionally setting the shared language from the second.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Common.Params;
using GalaSoft.MvvmLight.Messaging;
using ProgramInfo;
using ProgramInfo.Entity;

namespace ProgramInfoDemo
{
    /// <summary>
    /// 宿主程序的一部分：打开程序文件的详情窗口，接收备注修改消息
    /// 用法：ProgramInfoDemo 程序文件.ini [语言，如 en]
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length > 1)
            {
                ConstValue.CurLang = args[1];
            }
            var app = new Application();
            // Each remark-edit message is a dictionary whose "msg" entry is printed; a message
            // without that key makes the dictionary indexer throw KeyNotFoundException.
            Messenger.Default.Register<Dictionary<string, string>>(app, "ProgramFile.EditRemark", data => Console.WriteLine(data["msg"]));
            app.Run(new ProgramDetailWindow(new ProgramFile(args[0])));
        }
    }
}

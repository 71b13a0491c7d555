/*
 * Builds a generic host registered as the Windows service DXGuardAgent, runs the Worker hosted
 * service until shutdown, and appends startup and shutdown milestones to a text file under the
 * common application data folder.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DXGuardAgent;
using System;
using System.IO;

class Program
{
    static void Main(string[] args)
    {
        Log("Iniciando Proceso Program.cs...");
        var builder = Host.CreateApplicationBuilder(args);
        builder.Services.AddWindowsService(options =>
        {
            options.ServiceName = "DXGuardAgent";
        });
        builder.Services.AddHostedService<Worker>();

        builder.Logging.ClearProviders();
        builder.Logging.AddConsole();

        Log("Configuración de Builder terminada. Iniciando Host...");
        var host = builder.Build();
        // Run blocks until the host stops, so the next log line marks shutdown.
        host.Run();
        Log("El proceso ha finalizado (Run terminó).");
    }

    internal static void Log(string message)
    {
        // The empty catch swallows any directory or file error, so logging never interrupts
        // startup.
        try
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DXGuard");
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            string logFile = Path.Combine(path, "agent_log.txt");
            File.AppendAllText(logFile, $"{DateTime.Now}: [PROGRAM] {message}{Environment.NewLine}");
        }
        catch { }
    }
}

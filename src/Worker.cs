/*
 * Runs as a hosted background loop: it logs a start message through Program.Log, then writes an
 * information entry with the current time every five seconds until the host signals stop.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DXGuardAgent
{
    public class Worker : BackgroundService
    {
        private readonly ILogger<Worker> _logger;

        public Worker(ILogger<Worker> logger)
        {
            _logger = logger;
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            Program.Log("Worker iniciado.");
            try
            {
                while (!stoppingToken.IsCancellationRequested)
                {
                    _logger.LogInformation("Worker en ejecución: {time}", DateTimeOffset.Now);
                    // Passing the token lets a stop request end the wait at once instead of after
                    // up to five seconds.
                    await Task.Delay(TimeSpan.FromSeconds(5), stoppingToken);
                }
            }
            // Stopping cancels the delay; end quietly.
            catch (OperationCanceledException) { }
        }
    }
}

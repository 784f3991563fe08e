/*
 * Implements the feature config library's IResiliencyHandler by passing each content request, with
 * its cancellation token, to FileDownloader.GetFileContentAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using FeatureConfig.Interfaces;
using LorbeRel.Infrastructure.Downloads;

namespace LorbeRel.Core.FeatureConfig
{
    /// <summary>
    /// Downloads feature configs through the product's file downloader.
    /// </summary>
    public class FeatureConfigResiliencyHandler : IResiliencyHandler
    {
        private readonly FileDownloader _fileDownloader;

        public FeatureConfigResiliencyHandler(FileDownloader fileDownloader)
        {
            _fileDownloader = fileDownloader;
        }

        public Task<string> GetContentAsync(string path, CancellationToken cancellationToken)
        {
            // Adds no retry or caching of its own.
            return _fileDownloader.GetFileContentAsync(path, cancellationToken);
        }
    }
}

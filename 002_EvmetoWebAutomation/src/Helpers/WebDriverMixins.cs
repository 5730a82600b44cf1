namespace Evmeto.WebAutomation.Helpers
{
    using System.Drawing.Imaging;

    using Evmeto.WebAutomation.Exceptions;

    using OpenQA.Selenium;

    /// <summary>
    /// Class WebDriverMixins.
    /// </summary>
    public static class WebDriverMixins
    {
        #region Other members

        /// <summary>
        /// Converts to screen shot image format.
        /// </summary>
        /// <param name="imageFormat">The image format.</param>
        /// <returns>OpenQA.Selenium.ScreenshotImageFormat.</returns>
        /// <exception cref="WebAutomationException">Image format not support. Must be .bmp, .gif, .jpeg, .pngh or .tiff.</exception>
        public static ScreenshotImageFormat ConvertToScreenShotImageFormat(this ImageFormat imageFormat)
        {
            // ImageFormat is compared with Equals, which matches by format, so a format read from
            // an image file maps the same as the static instance.
            if (imageFormat.Equals(ImageFormat.Bmp))
            {
                return ScreenshotImageFormat.Bmp;
            }

            if (imageFormat.Equals(ImageFormat.Gif))
            {
                return ScreenshotImageFormat.Gif;
            }

            if (imageFormat.Equals(ImageFormat.Jpeg))
            {
                return ScreenshotImageFormat.Jpeg;
            }

            if (imageFormat.Equals(ImageFormat.Png))
            {
                return ScreenshotImageFormat.Png;
            }

            if (imageFormat.Equals(ImageFormat.Tiff))
            {
                return ScreenshotImageFormat.Tiff;
            }

            // Any other format, such as Icon or Emf, is rejected here instead of being passed to
            // Selenium.
            throw new WebAutomationException("Image format not support. Must be .bmp, .gif, .jpeg, .pngh or .tiff.");
        }

        #endregion Other members
    }
}

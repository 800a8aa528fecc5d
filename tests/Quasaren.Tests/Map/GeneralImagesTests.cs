/*
 * Builds each of the thirteen map images from the General resources and requires every one to be
 * non-null with a positive width, so an image that fails to load fails the test.
 */
using Quasaren.Map.ResourcesMap;
using Xunit;

namespace Quasaren.Tests.Map
{
    public class GeneralImagesTests
    {
        [Fact]
        public void Every_map_image_loads_from_the_resources()
        {
            var images = new[]
            {
                General.MotionDetection(), General.InputOn(), General.InputOff(), General.OutPutOn(),
                General.OutPutOff(), General.InputHeight(), General.InputLow(), General.Camera_1l(),
                General.Server_normal(), General.Link(), General.Pir(), General.Partition(), General.Central()
            };
            foreach (var image in images)
            {
                Assert.NotNull(image);
                Assert.True(image.Width > 0);
            }
        }
    }
}

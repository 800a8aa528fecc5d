/*
 * Static accessors hand out map icons from the project's generated resources, one method per icon,
 * so callers ask for an image by its role on the map. Each method only returns one
 * Properties.Resources entry; the class keeps no state and needs no call order.
 */
using System.Drawing;

namespace Quasaren.Map.ResourcesMap
{
    public class General
    {
        public static Image MotionDetection()
        {

            return Properties.Resources.move_detection;
        }

        public static Image InputOn()
        {

            return Properties.Resources.InputOn;
        }


        public static Image InputOff()
        {

            return Properties.Resources.InputOff;
        }


        public static Image OutPutOn()
        {

            return Properties.Resources.OutPutOn;
        }


        public static Image OutPutOff()
        {

            return Properties.Resources.OutPutOff;
        }


        /// <summary>
        /// The image comes from the toolbar_users resource, so renaming or replacing that resource
        /// changes this icon too.
        /// </summary>
        public static Image InputHeight()
        {

            return Properties.Resources.toolbar_users;
        }


        /// <summary>
        /// Likewise backed by toolbar_video rather than a resource named for this method.
        /// </summary>
        public static Image InputLow()
        {

            return Properties.Resources.toolbar_video;
        }


        public static Image Camera_1l()
        {

            return Properties.Resources._1l;
        }

        public static Image Server_normal()
        {

            return Properties.Resources.server_normal;
        }

        public static Image Link()
        {

            return Properties.Resources.link21;
        }
        public static Image Pir()
        {

            return Properties.Resources.pir;
        }
        public static Image Partition()
        {

            return Properties.Resources.partition;
        }

        public static Image Central()
        {

            return Properties.Resources.devices;
        }
    }
}

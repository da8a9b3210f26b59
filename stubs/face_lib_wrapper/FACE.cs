// Stand-in for face_lib_wrapper, the makers' face-recognition library around a cloud face service,
// which can't be had here. It keeps the collection of known faces itself, in ./plugins/fdata/face_list.xml:
// one element per face, named after the member, holding the face id.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;

namespace face_lib_wrapper
{
    /// <summary>
    /// Keeps known faces in ./plugins/fdata/face_list.xml as elements named after the member, each
    /// holding an id hashed from the image; commands add, remove by id or clear, returning false on
    /// failure.
    /// </summary>
    public class FACE
    {
        public struct FACE_PARAMETERS
        {
            public string command;
            public string memberId;
            public string imagePath;
        }

        public bool FACE_manager_(ref FACE_PARAMETERS parameters)
        {
            string listPath = "./plugins/fdata/face_list.xml";
            try
            {
                XDocument listeFaces = File.Exists(listPath) ? XDocument.Load(listPath) : new XDocument(new XElement("faces"));
                switch (parameters.command)
                {
                    case "indexface":
                        if (!File.Exists(parameters.imagePath))
                            return false;
                        string faceId;
                        using (MD5 md5 = MD5.Create())
                            faceId = new Guid(md5.ComputeHash(File.ReadAllBytes(parameters.imagePath))).ToString();
                        listeFaces.Root.Add(new XElement(parameters.memberId, faceId));
                        break;
                    case "deleteface":
                        string memberId = parameters.memberId;
                        XElement face = listeFaces.Root.Elements().FirstOrDefault(e => e.Value == memberId);
                        if (face == null)
                            return false;
                        face.Remove();
                        break;
                    case "deletecollection":
                        listeFaces.Root.RemoveAll();
                        break;
                    default:
                        return false;
                }
                listeFaces.Save(listPath);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}

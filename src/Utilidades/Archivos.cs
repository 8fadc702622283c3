/*
 * Cleans file names by splitting on the characters the platform forbids in file names, then either
 * concatenating the pieces or joining them with a replacement.
 */
using System;
using System.IO;
using System.Linq;

namespace Dalrazo.Textos
{  
  public static class Archivos
  {
      public static string EliminaCaracteresInvalidos(string p_nombreDeArchivo) =>
          String.Concat(p_nombreDeArchivo.Split(Path.GetInvalidFileNameChars()));
      
      public static string ReemplazaCaracteresInvalidos(string p_reemplazo, string p_nombreDeArchivo) =>
          String.Join(p_reemplazo, p_nombreDeArchivo.Split(Path.GetInvalidFileNameChars()));
  }
}

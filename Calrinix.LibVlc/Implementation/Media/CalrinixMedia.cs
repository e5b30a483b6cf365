using System;
using System.Collections.Generic;
using System.Linq;
using Calrinix.LibVlc.Declarations;
using Calrinix.LibVlc.Declarations.Media;

namespace Calrinix.LibVlc.Implementation.Media
{
  /// <summary>
  /// The Media describes a VLC Media.
  /// VLC can play media from files, http streams, etc.
  /// </summary>
  // ReSharper disable InconsistentNaming
  internal class CalrinixMedia : BasicMedia, ICalrinixMedia
  // ReSharper restore InconsistentNaming
  {
    /// <summary>
    ///  El framerate del vìdeo visualizado desde la camarà virtual
    /// </summary>
    private int _fps = 1;
    
    /// <summary>
    /// La resolució amb la qual es grava a disc el vídeo
    /// </summary>
    private string _resolutions = "800x600";

    /// <summary>
    /// el caching de les imàtges de la camàra.
    /// </summary>
    private int _liveCaching = 300;

    /// <summary>
    /// desa l'últim estat de VideoBitrate.
    /// </summary>
    private int _videoBitrate;

    /// <summary>
    /// El nom de l'últim fitxer gravat
    /// </summary>
    private string _captureFile = string.Empty;

    #region constructors
    
    /// <summary>
    /// Initialize a new media from the media library handle.
    /// </summary>
    /// <param name="hMediaLib"></param>
    public CalrinixMedia(IntPtr hMediaLib)
      : base(hMediaLib)
    {
    }

    #endregion

    #region public methods

    #region frame_rates

    /// <summary>
    /// obté ó assigna el framerate pel vídeo captutrat
    /// </summary>
    public int Fps 
    { 
      get 
      { 
        return _fps; 
      }
      set
      {
        // No range check; the value goes straight into the dshow-fps and transcode options.
        _fps = value;
      }
    }

    /// <summary>
    /// The recording transcode in UpdateCaptureFile also uses _fps, so one value sets both capture
    /// and output frame rate.
    /// </summary>
    void UpdateFrameRate()
    {
      // dshow-fps=<integer> est accompagnat de dos punts (:) en el paràmetre
      var options = new List<string>
      {
        string.Format(":dshow-fps={0}", _fps),
      };
      this.AddOptions(options);
    }

    #endregion

    #region resolutions
    
    /// <summary>
    /// obté o assigna la resolution del vídeo
    /// </summary>
    public string Resolutions 
    {
      get 
      { 
        return _resolutions; 
      } 
      set
      {
        _resolutions = value;
      }
    }

    void UpdateResolutions()
    {
      // A null or empty size adds no dshow-size option, and so does "1024x756", which is compared
      // as an exact string.
      if ((!string.IsNullOrEmpty(_resolutions)) && (_resolutions != "1024x756"))
      {
        var options = new List<string>
        {
          string.Format(":dshow-size={0}", _resolutions) 
        };
       
        this.AddOptions(options);
      }
    }

    #endregion

    #region live_caching
    
    /// <summary>
    /// obté o assigna el live-caching
    /// </summary>
    public int LiveCaching
    {
      get
      { 
        return _liveCaching;
      }
      set
      {
        // Zero or a negative value leaves out the live-caching option.
        _liveCaching = value;
      }
    }

    #endregion

    #region videoBitrate
    
    /// <summary>
    /// obté o assigna el videoBitrate
    /// </summary>
    public int VideoBitrate
    {
      get 
      { 
        return _videoBitrate; 
      }
      set
      {
        // Only used as the vb value of the transcode when a capture file is set.
        _videoBitrate = value;
      }
    }
    #endregion

    #region captureFile
    
    /// <summary>
    /// obté o assigna el nom del fitxer a exportar
    /// si el nom del fitxer és NULO no s'exportarà el resultat
    /// </summary>
    public string CaptureFile 
    {
      get 
      { 
        return _captureFile;
      }
      set
      {
        _captureFile = value;
      }
    }

    void UpdateCaptureFile()
    {
      // A null or empty file name adds no sout option, so nothing is recorded.
      if (!string.IsNullOrEmpty(_captureFile))
      {
        // afegim els paràmetres per exportar el vídeo sense àudio
        // format  codec vídeo = mp4v      
        var options = new List<string>
            {
                string.Format(":sout={0}:file{1}",
                    string.Format("#transcode{{vcodec=mp4v,vb={0},fps={1},scale=1,acodec=none}}", _videoBitrate, _fps),
                    string.Format("{{dst=\"{0}\"}}", _captureFile))
            };

        this.AddOptions(options);
      }
    }
    #endregion
    
    #region Initialitzadors
    /// <summary>
    /// Inicialitza totes les propietats a la vegada.
    /// </summary>
    public void InitializeOptions()
    {
      // Options added here come first, followed by frame rate, size and the capture output. The
      // device names and the 4:3 aspect ratio are fixed; only caching, fps, size, bitrate and file
      // are configurable.
      var options = new List<string>
            {
                string.Format(":dshow-vdev={0}", "Calrinix Virtual Camera"),
                string.Format(":dshow-adev={0}", "none"),
                string.Format(":dshow-aspect-ratio={0}", @"4\:3")
              };

      // catching = <integer> seguit de dos punts (:)
      if (this._liveCaching > 0)
      {
        options.Add(string.Format(":live-caching={0}", this._liveCaching));
      }
      
      // afegim cadascuna de les opcions anteriors
      this.AddOptions(options);

      // These read the fields at call time, so property changes made after InitializeOptions add
      // no new options unless it is called again.
      this.UpdateFrameRate();
      this.UpdateResolutions();
      this.UpdateCaptureFile();
    }

    #endregion

    #endregion
  }
}

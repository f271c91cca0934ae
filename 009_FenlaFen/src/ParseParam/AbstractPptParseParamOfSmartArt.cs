/*
 * Abstract parameter holder that pairs a search string with four numbers giving a slide, a
 * SmartArt on it, a node and a sub-node; it implements IFindParseParam.
 */
using System;
using DocumentFormat.OpenXml.Presentation;
using W = DocumentFormat.OpenXml.Wordprocessing;
using M = DocumentFormat.OpenXml.Math;
using D = DocumentFormat.OpenXml.Drawing;


namespace FenlaFen.ParseParam
{
    abstract class AbstractPptParseParamOfSmartArt : IFindParseParam
    {
        public int SlideNum { get; set; }

        public int SmartArtNum { get;set; }

        public int SmartArtNodeNum { get;set; }

        public int SmartArtSubNodeNum { get; set; }

        public string Find { get; set; }

    }
}

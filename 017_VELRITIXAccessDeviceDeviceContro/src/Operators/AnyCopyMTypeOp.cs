/*
 * Reads and writes a copy media type setting through the integer template, and refreshes the table
 * that maps device values to media names before every get or set. The table comes from the media
 * name operator (property 5500) when its reply is usable. Otherwise it comes from the
 * supported-parameter operator queried as property 2104168, whose names are numbered from 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class AnyCopyMTypeOp : TemplateIntOp
{
    private readonly UiSupportedParameterOp parametOp = new UiSupportedParameterOp();
    private readonly MediaNameOp mediaNameOp = new MediaNameOp();

    public AnyCopyMTypeOp(int propID, string key, int deviceIndex) : base(propID, key, deviceIndex)
    {
    }

    public override int init(string modelName, int propID)
    {
        parametOp.init(modelName, propID);
        mediaNameOp.init(modelName, 5500);
        return base.init(modelName, propID);
    }

    internal void initMediaNames(object idparam)
    {
        try
        {
            // The helper gets this operator's adaptor and target on each call, so it queries the
            // same device.
            mediaNameOp.SetAdaptor(adaptor);
            mediaNameOp.SetTarget(target);
            var rr = mediaNameOp.GetProperty(idparam);
            if(rr == null || rr is ErrorResult || rr.VectorValue == null) 
                throw new Exception();

            if (rr.VectorValue.Count < 1 || !(rr.VectorValue[0] is ArrayList))
                throw new Exception();

            var names = rr.VectorValue[0] as ArrayList;
            var indexes = rr.Index;

            var dictionary = new Dictionary<int, string>();
            // Pairs the i-th index with the i-th name and stops at the shorter list. Pairs that
            // are not an int and a string are skipped. A repeated index makes Add throw, which
            // also leads to the fallback below.
            for (int i = 0; i < indexes.Count && i < names.Count; i++)
            {
                if (indexes[i] is int && names[i] is string)
                    dictionary.Add((int)indexes[i], (string)names[i]);    
            }

            setValuesTable(dictionary);
        }
        catch (Exception)
        {
            // Any failure above ends here. Names are keyed 1, 2, ... in list order, so two entries
            // give keys 1 and 2. If the reply or its value is missing, the table is left as it
            // was. A non-string entry makes the cast throw out of this method.
            parametOp.SetPropertyID(2104168);
            var param = parametOp.GetProperty(idparam);
            if (param != null)
            {
                var medias = param.getValue() as ArrayList;
                if (medias != null)
                {
                    Dictionary<int, string> dict = new Dictionary<int, string>();
                    for (int i = 0; i < medias.Count; i++)
                    {
                        dict[i + 1] = MediaTypeNameConverter.Convert((string)medias[i]);
                    }

                    setValuesTable(dict);
                }
            }
        }        
    }

    public override RequestResult GetProperty(object idparam)
    {
        initMediaNames(idparam);
        return base.GetProperty(idparam);
    }

    public override RequestResult SetProperty(object idparam, object value)
    {
        initMediaNames(idparam);
        return base.SetProperty(idparam, value);
    }
}

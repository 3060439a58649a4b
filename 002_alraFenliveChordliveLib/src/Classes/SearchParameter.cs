/*
 * Carries a column name, a parameter name and a value for building a query parameter. The name is
 * handed out with an "@" prefix.
 */
using System;

namespace alraFen.liveChord.liveLib.Classes
{
    public class SearchParameter
    {
        private String parameterColumnName = null;
        private String parameterName = null;
        private Object parameterValue = null;

        public SearchParameter()
        {            
        }

        public SearchParameter(String parameterColumnName, String parameterName, Object parameterValue)
        {
            this.parameterColumnName = parameterColumnName;
            this.parameterValue = parameterValue;
            this.parameterName = parameterName;
        }

        public String ParameterColumnName
        {
            get
            {
                return parameterColumnName;
            }
            set
            {
                parameterColumnName = value;
            }
        }

        public String ParameterName
        {
            get
            {
                return "@" + parameterName;
            }
            set
            {
                parameterName = value;
            }
        }

        public Object ParameterValue
        {
            get
            {
                return parameterValue;
            }
            set
            {
                parameterValue = value;
            }
        }
    }
}

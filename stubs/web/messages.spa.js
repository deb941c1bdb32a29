/* Stands in for the GeneXus runtime: placeholder for its Spanish client messages. */
